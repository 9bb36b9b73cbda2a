/*
 * Checks that Dispose clears the wrapper's connected flag and can run a second time without error,
 * and that the bool overload, reached through a small subclass, clears the flag only when
 * disposing is true.
 */
using Xunit;

namespace Tests
{
    public class ADEWrapperTests
    {
        private class DisposingWrapper : ADEWrapper.ADEWrapper
        {
            public void CallDispose(bool disposing) { Dispose(disposing); }
        }

        [Fact]
        public void DisposeReleasesTheConnectionAndCanRunTwice()
        {
            ADEWrapper.ADEWrapper wrapper = new ADEWrapper.ADEWrapper();
            Assert.False(wrapper._isConnected);
            // The flag is set directly rather than by connecting.
            wrapper._isConnected = true;
            wrapper.Dispose();
            Assert.False(wrapper._isConnected);
            wrapper.Dispose();
            Assert.False(wrapper._isConnected);
        }

        [Fact]
        public void DisposeWithoutDisposingKeepsTheConnection()
        {
            DisposingWrapper wrapper = new DisposingWrapper();
            wrapper._isConnected = true;
            wrapper.CallDispose(false);
            Assert.True(wrapper._isConnected);
            wrapper.CallDispose(true);
            Assert.False(wrapper._isConnected);
        }
    }
}
