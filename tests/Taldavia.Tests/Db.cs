/*
 * Runs raw SQL on a fresh connection for test setup and checks, and returns the first column of
 * the first row.
 */
using MySqlConnector;
using Taldavia.Fx.CORE.LIB;

namespace Taldavia.Tests
{
    /// <summary>
    /// 테스트 준비와 확인용 직접 SQL
    /// </summary>
    internal static class Db
    {
        public static object Scalar(string sql)
        {
            using(MySqlConnection conn = new MySqlConnection(Global.DB_CONN_STR))
            {
                conn.Open();
                // ExecuteScalar gives null when no row comes back, which the delete test's
                // Assert.Null expects.
                return new MySqlCommand(sql, conn).ExecuteScalar();
            }
        }
    }
}
