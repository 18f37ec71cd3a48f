/*
 * Integration tests against the configured MariaDB. They drive DsRequest's Select, Insert, Update,
 * Delete and Modify commands and check both the returned tables and the rows left in tb_test.
 * Several cases set Global session values first, because the expected stamps come from that shared
 * static state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Sockets;
using Taldavia.ERP.Biz;
using Taldavia.Fx.Base;
using Taldavia.Fx.CORE.LIB;
using Xunit;

namespace Taldavia.Tests
{
    public class CommandTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs every time: it creates or
        /// replaces the table and procedures, then resets tb_test to the single row with id 1.
        /// </summary>
        public CommandTests()
        {
            Db.Scalar("CREATE TABLE IF NOT EXISTS tb_test (id INT PRIMARY KEY, name VARCHAR(50), lastupdtid VARCHAR(20))");
            Db.Scalar("CREATE OR REPLACE PROCEDURE test_SELECT(IN id INT) SELECT * FROM tb_test WHERE tb_test.id = id");
            // The procedure branches on its commandType argument, so one procedure serves insert,
            // update and delete rows.
            Db.Scalar(@"CREATE OR REPLACE PROCEDURE test_MODIFY(IN commandType VARCHAR(10), IN id INT, IN name VARCHAR(50))
                IF commandType = 'Insert' THEN INSERT INTO tb_test (id, name) VALUES (id, name);
                ELSEIF commandType = 'Update' THEN UPDATE tb_test SET tb_test.name = name WHERE tb_test.id = id;
                ELSEIF commandType = 'Delete' THEN DELETE FROM tb_test WHERE tb_test.id = id;
                END IF");
            Db.Scalar("DELETE FROM tb_test");
            Db.Scalar("INSERT INTO tb_test (id, name) VALUES (1, '홍길동')");
        }

        /// <summary>
        /// Puts commandId on the request rather than on each row, so the tests check that rows
        /// without their own commandId still run that statement.
        /// </summary>
        private static DsRequest Request(string commandId, params Hashtable[] rows)
        {
            return new DsRequest("test") { commandId = commandId, lhtParam = new List<Hashtable>(rows) };
        }

        [Fact]
        public void SelectCommand_MapStatement_FillsTableNamedByCommandId()
        {
            DsRequest dsReq = new DsRequest("test") { htParam = new Hashtable { { "commandId", "TestMap.getTest" }, { "id", 1 } } };

            DsResponse dsRes = dsReq.SelectCommand();

            Assert.Equal("홍길동", dsRes.Tables["TestMap.getTest"].Rows[0]["name"]);

            Db.Scalar("INSERT INTO tb_test (id, name) VALUES (2, '김철수')");
            // Two rows run the same statement and are expected to append into one table in row
            // order: id 1, then id 2.
            DataTable dt = Request("TestMap.getTest", new Hashtable { { "id", 1 } }, new Hashtable { { "id", 2 } }).SelectCommand().Tables["TestMap.getTest"];

            Assert.Equal(new object[] { "홍길동", "김철수" }, new[] { dt.Rows[0]["name"], dt.Rows[1]["name"] });
        }

        [Fact]
        public void SelectCommand_StoredProcedure_CallsCallIdSelect()
        {
            // No commandText is set; the expected table name test_SELECT is callId "test" plus
            // "_SELECT".
            DsRequest dsReq = new DsRequest("test") { commandType = CommandType.StoredProcedure, htParam = new Hashtable { { "id", 1 } } };

            DsResponse dsRes = dsReq.SelectCommand();

            Assert.Equal("홍길동", dsRes.Tables["test_SELECT"].Rows[0]["name"]);
        }

        [Fact]
        public void InsertUpdateDeleteCommand_WriteMapStatements()
        {
            // The row passes no lastupdtid, yet the insert is expected to store this session user
            // in it.
            Global.TaldaviaInfo.session.userid = "writer";

            Request("TestMap.insTest", new Hashtable { { "id", 2 }, { "name", "김철수" } }).InsertCommand();
            Assert.Equal("김철수", Db.Scalar("SELECT name FROM tb_test WHERE id = 2"));
            Assert.Equal("writer", Db.Scalar("SELECT lastupdtid FROM tb_test WHERE id = 2"));

            Request("TestMap.updTest", new Hashtable { { "id", 2 }, { "name", "이영희" } }).UpdateCommand();
            Assert.Equal("이영희", Db.Scalar("SELECT name FROM tb_test WHERE id = 2"));

            Request("TestMap.delTest", new Hashtable { { "id", 2 } }).DeleteCommand();
            Assert.Null(Db.Scalar("SELECT name FROM tb_test WHERE id = 2"));
        }

        [Fact]
        public void ModifyCommand_PassesEachRowsCommandTypeToProcedure()
        {
            // With StoredProcedure and a null commandId, each row's commandType picks the branch
            // in test_MODIFY. The Delete row still carries a name because the procedure declares
            // three IN parameters.
            DsRequest dsReq = Request(null,
                new Hashtable { { "commandType", "Insert" }, { "id", 3 }, { "name", "a" } },
                new Hashtable { { "commandType", "Update" }, { "id", 1 }, { "name", "b" } },
                new Hashtable { { "commandType", "Delete" }, { "id", 3 }, { "name", "" } });
            dsReq.commandType = CommandType.StoredProcedure;

            dsReq.ModifyCommand();

            Assert.Equal("b", Db.Scalar("SELECT name FROM tb_test WHERE id = 1"));
            // Trace: insert 3, rename 1 to "b", delete 3, which leaves only id 1; COUNT(*) comes
            // back as a long, hence 1L.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM tb_test"));
        }

        [Fact]
        public void InsertCommand_SecondRowFails_RollsBackFirstAndNamesCommandId()
        {
            // The second row's own commandId overrides the request's and names a statement missing
            // from SqlMap.
            DsRequest dsReq = Request("TestMap.insTest",
                new Hashtable { { "id", 4 }, { "name", "a" } },
                new Hashtable { { "commandId", "TestMap.noSuchStatement" } });

            Exception ex = Assert.ThrowsAny<Exception>(() => dsReq.InsertCommand());

            Assert.Contains("TestMap.noSuchStatement", ex.Message);
            // Zero rows for id 4 shows that the first row's insert was rolled back when the second
            // row failed.
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM tb_test WHERE id = 4"));
        }

        [Fact]
        public void SetBaseParameter_FillsMissingAndEmptyBaseParameters()
        {
            Global.TaldaviaInfo.session.userid = "tester";
            Global.TaldaviaInfo.session.AUTH_KEY = "1234567890123";
            // Empty strings count as missing, so each base parameter is expected to be filled from
            // the request and the session.
            DsRequest dsReq = Request("TestMap.getBase", new Hashtable { { "commandType", "" }, { "lastupdtid", "" }, { "authUserId", "" } });

            DataRow row = dsReq.SelectCommand().Tables["TestMap.getBase"].Rows[0];

            // The row echoes commandId, the CRUD kind, the session user twice, and a fixed value
            // rather than the 13-digit AUTH_KEY; ApiId is written back onto the request.
            Assert.Equal(new object[] { "TestMap.getBase", "Select", "tester", "tester", "DEV_AUTH_KEY_PLACEHOLDER" }, row.ItemArray);
            Assert.Equal("common.service.CommonApiService:commonApi", dsReq.ApiId);

            Global.TaldaviaInfo.session.AUTH_KEY = "REALKEY";
            // With an empty htParam and no lhtParam, the same defaults are expected, now passing
            // REALKEY through and recording ApiId inside htParam.
            dsReq = new DsRequest("test") { commandId = "TestMap.getBase", htParam = new Hashtable() };

            row = dsReq.SelectCommand().Tables["TestMap.getBase"].Rows[0];

            Assert.Equal(new object[] { "TestMap.getBase", "Select", "tester", "tester", "REALKEY" }, row.ItemArray);
            Assert.Equal("common.service.CommonApiService:commonApi", dsReq.htParam["ApiId"]);
        }

        [Fact]
        public void AddCurrentUserInfo_StampsSessionUserAndLocalIPv4()
        {
            Global.TaldaviaInfo.session.userid = "stamper";
            Hashtable htParam = new Hashtable();

            htParam.AddCurrentUserInfo();

            Assert.Equal("stamper", htParam["REGISTER_ID"]);
            // Only the address family is checked, since the exact IPv4 address differs by machine.
            Assert.Equal(AddressFamily.InterNetwork, IPAddress.Parse((string)htParam["REGIST_IP"]).AddressFamily);
        }
    }
}
