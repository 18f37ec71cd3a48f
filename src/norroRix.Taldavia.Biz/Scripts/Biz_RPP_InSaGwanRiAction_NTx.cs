/*
 * Builds and runs a personnel-record lookup for one employee. reqGetInSaJeongBo reads emplno and
 * jobGbn from the input table and always queues the basic-information query
 * InSaGiBonMap.getInSaGiBonJeongBo. It then adds one or two further queries chosen by jobGbn, each
 * as its own parameter row carrying a commandId and emplno. The rows go into a DsRequest sent
 * through the SelectCommand extension, so they receive the session defaults that SetBaseParameter
 * adds. The start of the call and any failure are written to the application log, and exceptions
 * are rethrown to the caller.
 */
using System;

using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

using Taldavia.Fx.CORE.LIB;
using Taldavia.Fx.Base;
using Taldavia.Fx.Transactions;
using Taldavia.Fx.Enum;
using Taldavia.Common.Biz;
using Taldavia.ERP.Biz;

/** Device map start
* Biz_RPP_InSaGwanRiAction_NTx    인사관리
* reqGetInSaJeongBo(Hashtable)    인사정보 조회
* */

namespace Taldavia.ERP.Biz
{
	[TransactionAttribute(TransactionOption.Required)]
    public class Biz_RPP_InSaGwanRiAction_NTx : BizBase
    {
    	private        const bool FP_CHECK = true;
        private const string LOGIN_TYPE = "login_type";
        private const string HIS_LOGIN = "his";
        private const string PKI_LOGIN = "sign";
        private const string FP_LOGIN = "fp";
        private const string NOPASS_LOGIN = "nopass";

        private const string g_DEVPASSKEY = "DEV_PASS_KEY_PLACEHOLDER";
        private const string USER_ENV_INFO = "userEnvInfo";
        private const string LOGIN_FAIL_COUNT = "fail_count";

		[TransactionAttribute(TransactionOption.Required)]
		public DsResponse reqGetInSaJeongBo(Hashtable htParam)
		{
			DsRequest		dsReq				= null;
			DsResponse 		dsRes 				= null;
			
			Hashtable		htRow				= null;
			List<Hashtable>	lhtParam			= null;
			
			String			inEmplno			= "";
			String			inJobGbn			= "";
			
			try
			{
				// Level-1 start entry. Failures get a separate level-5 entry in the catch block.
				LogProcess.AplLogWrite("reqGetInSaJeongBo", Global.LOG_LVL_1, Global.LOG_START_STR, "reqGetInSaJeongBo() start..");
				
				// Both keys are required. A missing emplno or jobGbn yields null and ToString
				// throws; the catch block logs that exception and rethrows it.
				inEmplno		= htParam["emplno"].ToString();
				inJobGbn		= htParam["jobGbn"].ToString();
				
				htRow			= new Hashtable();
				lhtParam 		= new List<Hashtable>();
				
				// The basic-information row is always the first entry in lhtParam, ahead of any
				// category row.
				htRow.Add("commandId", "InSaGiBonMap.getInSaGiBonJeongBo");
				htRow.Add("emplno"	 , inEmplno);
				lhtParam.Add(htRow);
				
				// jobGbn is compared exactly against Korean category labels. A value that matches
				// none of them leaves only the basic row, and the request still runs with that
				// single query.
				if(inJobGbn == "상훈징벌")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getSangHun");
					htRow.Add("emplno"	 , inEmplno);
					// frdate and todate are sent as empty strings rather than left out of the row.
					htRow.Add("frdate"	 , "");
					htRow.Add("todate"	 , "");
					lhtParam.Add(htRow);
					
					// 상훈징벌 is the only category that adds two rows: getSangHun first, then
					// getJingBeol, both with the same empty date range.
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getJingBeol");
					htRow.Add("emplno"	 , inEmplno);
					htRow.Add("frdate"	 , "");
					htRow.Add("todate"	 , "");
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "가족사항")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getGaJok");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "인적보훈")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getInJeokBoHun");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "병역사항")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getByeongYeok");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "정당및사회단체")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getJeongDang");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "동호회")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getDongHoHoi");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "자격면허")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getJaGyeokMyeonHeo");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "교육훈련")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getGyoYuk");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "학력사항")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getHakRyeok");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "외국어")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getOiGukEo");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "외국시찰")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getOiGukSiChal");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "경력사항")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getGyeongRyeok");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "경력사항" || inJobGbn == "보증추천인")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getJiIn");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "학위논문")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getHakWi");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "연구실적")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getYeonGu");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "전공의수련")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getSuRyeon");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "학회및기관경력")
				{
					htRow = new Hashtable();
					// Uses the same getJeongDang commandId as the 정당및사회단체 branch.
					htRow.Add("commandId", "InSaGiBonMap.getJeongDang");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "국내외연수")
				{
					htRow = new Hashtable();
					// Uses the same getOiGukSiChal commandId as the 외국시찰 branch.
					htRow.Add("commandId", "InSaGiBonMap.getOiGukSiChal");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				else if(inJobGbn == "노조가입이력")
				{
					htRow = new Hashtable();
					htRow.Add("commandId", "InSaGiBonMap.getJoHap");
					htRow.Add("emplno"	 , inEmplno);
					lhtParam.Add(htRow);
				}
				// Only lhtParam is set here and this method assigns no htParam, so
				// SetBaseParameter applies its defaults to the rows. Each row keeps its own mapper
				// commandId; the request-level commandId reqGetInSaJeongBo is not copied into
				// them.
				dsReq				= new DsRequest("Biz_RPP_InSaGwanRiAction_NTx.reqGetInSaJeongBo");
				dsReq.commandId		= "reqGetInSaJeongBo";
				dsReq.lhtParam		= lhtParam;
				
				// SelectCommand adds commandType "Select", lastupdtid, authUserId and authKey to
				// each row, then runs the request through BizCommonNTx.
				dsRes				= dsReq.SelectCommand();
				
				return dsRes;
			}
			catch(Exception ex)
			{
				// Logs the full exception text at level 5. The bare throw keeps the original stack
				// trace for the caller.
				LogProcess.AplLogWrite("reqGetInSaJeongBo", Global.LOG_LVL_5, Global.LOG_ERROR_STR, ex.ToString());
				
				throw;
			}
			finally
			{
				dsReq			= null;
				dsRes			= null;
				htRow			= null;
			}
		}
		
    }// end class
}// end namespace

/** Device map end
 * Taldavia.ERP.Biz.Biz_RPP_InSaGwanRiAction_NTx
 * */
