using System.Collections;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using Taldavia.Fx.Base;
using Taldavia.Fx.CORE.LIB;
using Taldavia.Fx.Enum;

namespace Taldavia.Common.Biz
{
    /// <summary>
    /// 트랜잭션 없이 DB 실행
    /// </summary>
    public class BizCommonNTx : BizBase
    {
        /// <summary>
        /// BizCommonTx overrides this. Here each row stands alone, and earlier rows stay written
        /// when a later one fails.
        /// </summary>
        protected virtual bool useTransaction
        {
            get { return false; }
        }

        /// <summary>
        /// DB 통신모드에 따라서 자동으로 처리
        /// Text : 행의 commandId 로 SqlMap 문장 실행, StoredProcedure : commandText 프로시저를 행마다 호출
        /// 행의 항목은 이름으로 파라메터 바인딩, Select 만 결과 테이블을 채움 (같은 이름이면 한 테이블에 이어 채움)
        /// </summary>
        public DsResponse CommonTrn(DsRequest dsReq)
        {
            DsResponse dsRes = new DsResponse();
            // If neither list is set, the list holds null and reading the first row throws.
            List<Hashtable> lhtParam = dsReq.lhtParam ?? new List<Hashtable> { dsReq.htParam };
            bool isProc = dsReq.commandType == CommandType.StoredProcedure;

            using(MySqlConnection conn = new MySqlConnection(Global.DB_CONN_STR))
            {
                conn.Open();
                //Commit 전에 실패하면 Dispose 에서 전체 Rollback
                using(MySqlTransaction tran = useTransaction ? conn.BeginTransaction() : null)
                {
                    // Rows run in list order on one connection, and a failing row stops the loop.
                    foreach(Hashtable htRow in lhtParam)
                    {
                        string commandId = CMFunction.NullToString(htRow["commandId"]);
                        // In procedure mode every row calls the same commandText, and commandId is
                        // only read to name tables.
                        using(MySqlCommand cmd = new MySqlCommand(isProc ? dsReq.commandText : SqlMap.GetStatement(commandId), conn, tran))
                        {
                            cmd.CommandType = dsReq.commandType;
                            foreach(DictionaryEntry de in htRow)
                            {
                                // Every key is bound, including commandId, so each statement also
                                // receives @commandId.
                                cmd.Parameters.AddWithValue("@" + de.Key, de.Value);
                            }

                            if(dsReq.commandCRUDType == CommandCRUDType.Select)
                            {
                                string tableName = isProc ? dsReq.commandText : commandId;
                                // The Tables indexer gives null for an unknown name. Two rows with
                                // one commandId therefore fill one table: ids 1 and 2 give two
                                // rows.
                                new MySqlDataAdapter(cmd).Fill(dsRes.Tables[tableName] ?? dsRes.Tables.Add(tableName));
                            }
                            else
                            {
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    // Commit runs only after every row has succeeded.
                    if(tran != null) tran.Commit();
                }
            }
            return dsRes;
        }
    }
}
