/*
 * Describes one database call for BizCommonNTx.CommonTrn: what to run, how to run it, whether to
 * read results, and the parameter rows whose keys are bound by name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Taldavia.Fx.Enum;

namespace Taldavia.Fx.Base
{
    /// <summary>
    /// DB 요청 : 실행할 행은 lhtParam, 없으면 htParam 하나
    /// </summary>
    public class DsRequest
    {
        public DsRequest(string callId)
        {
            this.callId = callId;
        }

        public string callId { get; set; }
        public string commandId { get; set; }
        public string commandText { get; set; }
        /// <summary>
        /// With the Text default, CommonTrn takes each row's SQL from SqlMap by that row's
        /// "commandId" key; only StoredProcedure makes it call commandText instead.
        /// </summary>
        public CommandType commandType { get; set; } = CommandType.Text;
        public CommandCRUDType commandCRUDType { get; set; }
        public string ApiId { get; set; }
        public Hashtable htParam { get; set; }
        public List<Hashtable> lhtParam { get; set; }
    }
}
