/*
 * Integration tests for reqGetInSaJeongBo using employee T0000001. The constructor clears and
 * reseeds that employee in three tables before every test, and each case checks which result
 * tables come back for a given jobGbn value.
 */
using System;
using System.Collections;
using System.Data;
using Taldavia.ERP.Biz;
using Taldavia.Fx.Base;
using Xunit;

namespace Taldavia.Tests
{
    public class InSaJeongBoTests
    {
        public InSaJeongBoTests()
        {
            // Deleting by emplno first means each test starts with exactly one seeded row per
            // table, whatever earlier runs left behind.
            foreach(string table in new[] { "InSaGiBon", "SangHun", "JingBeol" }) Db.Scalar("DELETE FROM " + table + " WHERE emplno = 'T0000001'");
            Db.Scalar("INSERT INTO InSaGiBon (emplno, seongmyeong) VALUES ('T0000001', '홍길동')");
            Db.Scalar("INSERT INTO SangHun (emplno, seq, sanghunil, naeyong) VALUES ('T0000001', 1, '20240301', '모범직원 표창')");
            Db.Scalar("INSERT INTO JingBeol (emplno, seq, jingbeolil, naeyong) VALUES ('T0000001', 1, '20240501', '견책')");
        }

        private static DsResponse Lookup(string jobGbn)
        {
            // Only jobGbn varies between cases; emplno always names the seeded employee.
            return new Biz_RPP_InSaGwanRiAction_NTx().reqGetInSaJeongBo(new Hashtable { { "emplno", "T0000001" }, { "jobGbn", jobGbn } });
        }

        [Fact]
        public void ReqGetInSaJeongBo_SangHunJingBeol_ReturnsBasicAwardsAndDiscipline()
        {
            DataTableCollection tables = Lookup("상훈징벌").Tables;

            // The basic table is expected plus one table for each of the two record kinds, and
            // each table is named by its commandId.
            Assert.Equal(3, tables.Count);
            Assert.Equal("홍길동", tables["InSaGiBonMap.getInSaGiBonJeongBo"].Rows[0]["seongmyeong"]);
            Assert.Equal("모범직원 표창", tables["InSaGiBonMap.getSangHun"].Rows[0]["naeyong"]);
            Assert.Equal("견책", tables["InSaGiBonMap.getJingBeol"].Rows[0]["naeyong"]);
        }

        [Fact]
        public void ReqGetInSaJeongBo_UnknownJobGbn_ReturnsBasicAlone()
        {
            DataTableCollection tables = Lookup("없는구분").Tables;

            // An unrecognized jobGbn is expected to add nothing, which leaves just the basic
            // lookup.
            Assert.Equal(1, tables.Count);
            Assert.Equal("InSaGiBonMap.getInSaGiBonJeongBo", tables[0].TableName);
        }

        [Fact]
        public void ReqGetInSaJeongBo_WithoutEmplno_Throws()
        {
            // A request with no emplno key at all is expected to throw rather than return empty
            // tables.
            Assert.ThrowsAny<Exception>(() => new Biz_RPP_InSaGwanRiAction_NTx().reqGetInSaJeongBo(new Hashtable { { "jobGbn", "가족사항" } }));
        }
    }
}
