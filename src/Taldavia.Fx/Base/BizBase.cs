using System;

namespace Taldavia.Fx.Base
{
    /// <summary>
    /// Biz 클래스의 기본
    /// </summary>
    public class BizBase : IDisposable
    {
        /// <summary>
        /// Does nothing here, but it lets callers wrap every Biz class in a using block.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
