/*
 * Looks up one employee by the employee number and optional job code given on the command line,
 * then prints every returned table with its row count and each row's values joined by " | ".
 */
using System;
using System.Collections;
using System.Data;
using Taldavia.ERP.Biz;
using Taldavia.Fx.Base;
using Taldavia.Fx.CORE.LIB;

//인사정보 조회 : dotnet run --project examples/InSaJeongBo -- 사번 업무구분
//로그인 후 호출자가 세션 사용자를 설정
Global.TaldaviaInfo.session.userid = Environment.UserName;

Hashtable htParam = new Hashtable();
// args[0] is required, so running with no arguments throws IndexOutOfRangeException here before
// any database work.
htParam.Add("emplno", args[0]);
htParam.Add("jobGbn", args.Length > 1 ? args[1] : "");

using(Biz_RPP_InSaGwanRiAction_NTx biz = new Biz_RPP_InSaGwanRiAction_NTx())
{
    DsResponse dsRes = biz.reqGetInSaJeongBo(htParam);
    foreach(DataTable dt in dsRes.Tables)
    {
        Console.WriteLine("[{0}] {1} rows", dt.TableName, dt.Rows.Count);
        foreach(DataRow dr in dt.Rows)
        {
            Console.WriteLine("  " + string.Join(" | ", dr.ItemArray));
        }
    }
}
