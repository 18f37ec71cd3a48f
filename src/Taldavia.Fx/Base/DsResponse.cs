using System.Data;

namespace Taldavia.Fx.Base
{
    /// <summary>
    /// DB 응답 : Select 한 문장마다 DataTable 하나 (이름은 commandId, 프로시저는 프로시저명)
    /// </summary>
    public class DsResponse : DataSet
    {
    }
}
