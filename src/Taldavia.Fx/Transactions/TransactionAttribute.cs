using System;

namespace Taldavia.Fx.Transactions
{
    public enum TransactionOption
    {
        /// <summary>
        /// Required is the only option, so every marked member carries the same value.
        /// </summary>
        Required
    }

    /// <summary>
    /// 트랜잭션 표시 (실제 트랜잭션은 BizCommonTx 에서 처리)
    /// </summary>
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionOption option)
        {
            this.option = option;
        }

        public TransactionOption option { get; }
    }
}
