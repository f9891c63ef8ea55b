using System;
using System.Threading;

namespace Lanrorel.RecUtils
{
    /// <summary>
    /// Forwards to the SemaphoreSlim Wait and Release methods under OU names.
    /// </summary>
    public class UOSlimSemaphore : SemaphoreSlim
    {
        /// <summary>
        /// count is both the initial count and the free count. There is no maximum, so Release can
        /// raise the count past it.
        /// </summary>
        public UOSlimSemaphore(int count)
            : base(count)
        {
        }
        public int OURelease()
        {
            return this.Release();
        }
        public int OURelease(int releaseCount)
        {
            return this.Release(releaseCount);
        }
        /// <summary>
        /// The new modifier has no effect here, because the base class has no member named OUWait.
        /// </summary>
        public new void OUWait()
        {
            this.Wait();
        }
        public new void OUWait(CancellationToken cancellationToken)
        {
            this.Wait(cancellationToken);
        }
        public new bool OUWait(int millisecondsTimeout)
        {
            return this.Wait(millisecondsTimeout);
        }
        public new bool OUWait(TimeSpan timeout)
        {
            return this.Wait(timeout);
        }
        public new bool OUWait(int millisecondsTimeout, CancellationToken cancellationToken)
        {
            return this.Wait(millisecondsTimeout, cancellationToken);

        }
        public new bool OUWait(TimeSpan timeout, CancellationToken cancellationToken)
        {
            return this.Wait(timeout, cancellationToken);
        }
    }
}
