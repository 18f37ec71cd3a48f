namespace Taldavia.Common.Biz
{
    /// <summary>
    /// 모든 행을 한 트랜잭션으로 DB 실행 : 모두 성공하면 Commit, 하나라도 실패하면 전체 Rollback 후 예외
    /// </summary>
    public class BizCommonTx : BizCommonNTx
    {
        /// <summary>
        /// Returning true opens a transaction, so one failing row undoes the rows before it.
        /// </summary>
        protected override bool useTransaction
        {
            get { return true; }
        }
    }
}
