/*
 * Extension methods that send a DsRequest through the common business layer for select, insert,
 * update, delete and modify operations. Each command method first runs SetBaseParameter, which
 * fills missing request-level and per-row parameters from the current session. It then opens a
 * business object in a using block and, when no command text is set, derives a stored-procedure
 * name from callId. Finally it tags the request with its CRUD type and returns whatever CommonTrn
 * gives back. Select goes through BizCommonNTx and the other four go through BizCommonTx.
 * AddCurrentUserInfo separately stamps a plain Hashtable with the session user id and the device's
 * local IP.
 */
using System.Collections;
using System;
using Taldavia.Fx.CORE.LIB;
using Taldavia.Common.Biz;
using Taldavia.Fx.Enum;

namespace Taldavia.ERP.Biz
{
    public static class baseExtension
    {
        /// <summary>
        /// Adds REGISTER_ID from the session user id and REGIST_IP from the device's local IP.
        /// Hashtable.Add throws ArgumentException if either key is already present, so call it at
        /// most once per table.
        /// </summary>
        public static void AddCurrentUserInfo(this Hashtable htParam)
        {
            htParam.Add("REGISTER_ID", Global.TaldaviaInfo.session.userid);
            htParam.Add("REGIST_IP", Global.TaldaviaInfo.DEV.LOCAL_IP);
        }

        /// <summary>
        /// SelectCommand
        /// </summary>
        /// <param name="dsReq">Taldavia.Fx.Base.DsRequest</param>
        public static Taldavia.Fx.Base.DsResponse SelectCommand(this Taldavia.Fx.Base.DsRequest dsReq)
        {
            Taldavia.Fx.Base.DsResponse dsRes = null;
            try
            {
            	//기본 파라메터 셋팅
            	SetBaseParameter("Select", ref dsReq);
            	
                // The parameter defaults are already in place before the business object is
                // created, so CommonTrn receives the fully filled request.
                using(BizCommonNTx biz = new BizCommonNTx())
                {
                    // A default name is derived only for stored-procedure requests with no command
                    // text. For example, callId "Emp" becomes "Emp_SELECT". Text commands and
                    // explicitly named procedures are left as they are.
                    if(dsReq.commandType == System.Data.CommandType.StoredProcedure && string.IsNullOrEmpty(dsReq.commandText))
                    {
                        dsReq.commandText = string.Format("{0}_SELECT", dsReq.callId);
                    }

                    //DB 통신모드에 따라서 자동으로 처리
            		dsReq.commandCRUDType = CommandCRUDType.Select;
                    // The CRUD type is set just before this call, so CommonTrn sees Select
                    // whatever the caller had put in commandCRUDType.
                    dsRes = biz.CommonTrn(dsReq);
                }

                return dsRes;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                dsRes = null; 
            }
        }

        /// <summary>
        /// InsertCommand
        /// </summary>
        /// <param name="dsReq">Taldavia.Fx.Base.DsRequest</param>
        public static Taldavia.Fx.Base.DsResponse InsertCommand(this Taldavia.Fx.Base.DsRequest dsReq)
        {
            Taldavia.Fx.Base.DsResponse dsRes = null;
            try
            {
            	//기본 파라메터 셋팅
            	SetBaseParameter("Insert", ref dsReq);

                // Write commands use BizCommonTx, unlike SelectCommand's BizCommonNTx. The object
                // is disposed when the using block ends, whether CommonTrn returns or throws.
                using(BizCommonTx biz = new BizCommonTx())
                {
                    if(dsReq.commandType == System.Data.CommandType.StoredProcedure && string.IsNullOrEmpty(dsReq.commandText))
                    {
                        // Same naming rule as SelectCommand, with an _INSERT suffix.
                        dsReq.commandText = string.Format("{0}_INSERT", dsReq.callId);
                    }

                    //DB 통신모드에 따라서 자동으로 처리
            		dsReq.commandCRUDType = CommandCRUDType.Insert;
                    dsRes = biz.CommonTrn(dsReq);
                }

                return dsRes;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                dsRes = null; 
            }
        }

        /// <summary>
        /// UpdateCommand
        /// </summary>
        /// <param name="dsReq">Taldavia.Fx.Base.DsRequest</param>
        public static Taldavia.Fx.Base.DsResponse UpdateCommand(this Taldavia.Fx.Base.DsRequest dsReq)
        {
            Taldavia.Fx.Base.DsResponse dsRes = null;
            try
            {
            	//기본 파라메터 셋팅
            	SetBaseParameter("Update", ref dsReq);

                using(BizCommonTx biz = new BizCommonTx())
                {
                    if(dsReq.commandType == System.Data.CommandType.StoredProcedure && string.IsNullOrEmpty(dsReq.commandText))
                    {
                        // _UPDATE suffix, under the same stored-procedure and empty-text
                        // condition.
                        dsReq.commandText = string.Format("{0}_UPDATE", dsReq.callId);
                    }

                    //DB 통신모드에 따라서 자동으로 처리
            		dsReq.commandCRUDType = CommandCRUDType.Update;
                    dsRes = biz.CommonTrn(dsReq);
                }

                return dsRes;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                dsRes = null; 
            }
        }

        /// <summary>
        /// DeleteCommand
        /// </summary>
        /// <param name="dsReq">Taldavia.Fx.Base.DsRequest</param>
        public static Taldavia.Fx.Base.DsResponse DeleteCommand(this Taldavia.Fx.Base.DsRequest dsReq)
        {
            Taldavia.Fx.Base.DsResponse dsRes = null;
            try
            {
            	//기본 파라메터 셋팅
            	SetBaseParameter("Delete", ref dsReq);

                using(BizCommonTx biz = new BizCommonTx())
                {
                    if(dsReq.commandType == System.Data.CommandType.StoredProcedure && string.IsNullOrEmpty(dsReq.commandText))
                    {
                        // _DELETE suffix, under the same stored-procedure and empty-text
                        // condition.
                        dsReq.commandText = string.Format("{0}_DELETE", dsReq.callId);
                    }

                    //DB 통신모드에 따라서 자동으로 처리
            		dsReq.commandCRUDType = CommandCRUDType.Delete;
                    dsRes = biz.CommonTrn(dsReq);
                }

                return dsRes;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                dsRes = null; 
            }
        }

        /// <summary>
        /// ModifyCommand
        /// </summary>
        /// <param name="dsReq">Taldavia.Fx.Base.DsRequest</param>
        public static Taldavia.Fx.Base.DsResponse ModifyCommand(this Taldavia.Fx.Base.DsRequest dsReq)
        {
            Taldavia.Fx.Base.DsResponse dsRes = null;
            try
            {
            	//기본 파라메터 셋팅
            	SetBaseParameter("Modify", ref dsReq);

                using(BizCommonTx biz = new BizCommonTx())
                {
                    // Unlike the other commands, Modify derives callId_MODIFY whenever commandText
                    // is empty, whatever the commandType. A text command with no text therefore
                    // still gets a procedure-style name.
                    if(string.IsNullOrEmpty(dsReq.commandText))
                    {
                        dsReq.commandText = string.Format("{0}_MODIFY", dsReq.callId);
                    }

                    //DB 통신모드에 따라서 자동으로 처리
            		dsReq.commandCRUDType = CommandCRUDType.Modify;
                    dsRes = biz.CommonTrn(dsReq);
                }

                return dsRes;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                dsRes = null; 
            }
        }

        /// <summary>
        /// 기본 파라메터 셋팅
        /// </summary>
        /// <param name="dsReq">Taldavia.Fx.Base.DsRequest</param>
        private static void SetBaseParameter(string strCommandType, ref Taldavia.Fx.Base.DsRequest dsReq)
        {
            // Fills defaults without overwriting values the caller supplied. strCommandType is the
            // label passed by the calling command method, such as "Select".
            try
            {
            	//공통 부분
        		if(CMFunction.NullToString(dsReq.ApiId) == "") dsReq.ApiId = "common.service.CommonApiService:commonApi";
            	// The ApiId default is written to the request and, if absent, into htParam. An
            	// ApiId already in htParam is kept even if it differs from dsReq.ApiId.
            	if(dsReq.htParam != null && !dsReq.htParam.ContainsKey("ApiId")) dsReq.htParam.Add("ApiId", "common.service.CommonApiService:commonApi");
            	if(dsReq.lhtParam != null)
            	{
            		// Each row of a multi-row request gets its own defaults, and null rows are
            		// skipped. commandId is copied from dsReq.commandId only when the row has
            		// none, so rows that name their own mapper command keep it.
            		foreach (Hashtable htParam in dsReq.lhtParam)
                    {
            			if(htParam != null && !htParam.ContainsKey("commandId"))		htParam.Add("commandId", dsReq.commandId);
            			if(htParam != null && !htParam.ContainsKey("commandType"))		htParam.Add("commandType", strCommandType);
            			// In each row, commandType, lastupdtid and authUserId are added when
            			// absent and also replaced when present but empty.
            			if(htParam != null && htParam.ContainsKey("commandType") && htParam["commandType"].ToString() == "")		htParam["commandType"] = strCommandType;
            			if(htParam != null && !htParam.ContainsKey("lastupdtid"))		htParam.Add("lastupdtid", Global.TaldaviaInfo.session.userid);
            			if(htParam != null && htParam.ContainsKey("lastupdtid") && htParam["lastupdtid"].ToString() == "")		htParam["lastupdtid"] = Global.TaldaviaInfo.session.userid;
            			if(htParam != null && !htParam.ContainsKey("authUserId"))		htParam["authUserId"] = Global.TaldaviaInfo.session.userid;
            			if(htParam != null && htParam.ContainsKey("authUserId") && htParam["authUserId"].ToString() == "")		htParam["authUserId"] = Global.TaldaviaInfo.session.userid;
            			// authKey is only added when missing and is never replaced when empty. If
            			// the session key equals a fixed literal, a fixed substitute is sent in
            			// its place; otherwise the session key itself is sent.
            			if(htParam != null && !htParam.ContainsKey("authKey"))
            			{
            				if(Global.TaldaviaInfo.session.AUTH_KEY == "1234567890123")	htParam.Add("authKey", "DEV_AUTH_KEY_PLACEHOLDER");	//개발용
            				else													htParam.Add("authKey", Global.TaldaviaInfo.session.AUTH_KEY);
            			} 
                    }
            	}
            	// The top-level htParam gets the same keys, but each one is only added when
            	// absent. Empty values already there are kept, unlike the per-row handling above.
            	if(dsReq.htParam != null && !dsReq.htParam.ContainsKey("commandId"))	dsReq.htParam.Add("commandId", dsReq.commandId);
            	if(dsReq.htParam != null && !dsReq.htParam.ContainsKey("authKey"))
            	{
            		if(Global.TaldaviaInfo.session.AUTH_KEY == "1234567890123")	 dsReq.htParam.Add("authKey", "DEV_AUTH_KEY_PLACEHOLDER");	//개발용
            		else													dsReq.htParam.Add("authKey", Global.TaldaviaInfo.session.AUTH_KEY);
            	}
            	// commandType here is the strCommandType passed by the caller, for example
            	// "Delete" from DeleteCommand.
            	if(dsReq.htParam != null && !dsReq.htParam.ContainsKey("commandType"))	dsReq.htParam.Add("commandType", strCommandType);
            	if(dsReq.htParam != null && !dsReq.htParam.ContainsKey("lastupdtid"))	dsReq.htParam.Add("lastupdtid", Global.TaldaviaInfo.session.userid);
            	if(dsReq.htParam != null && !dsReq.htParam.ContainsKey("authUserId"))	dsReq.htParam.Add("authUserId", Global.TaldaviaInfo.session.userid);
            }
            catch(Exception ex)
            {
            	throw ex;
            }
        }

    }
}
