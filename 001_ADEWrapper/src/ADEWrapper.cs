using System;

namespace ADEWrapper {
    /// <summary>
    /// Defines the methods and handles the object connection to ADE
    /// </summary>
    public partial class ADEWrapper : IDisposable {
        internal bool _isConnected;
        /// <summary>
        /// Initializes the class in a disconnected state.
        /// </summary>
        public ADEWrapper() {
			_isConnected = false;
        }

		protected virtual void Dispose(bool disposing)
		{
			// Cleanup runs only on the explicit Dispose path; a call with false does nothing.
			if (disposing)
			{
				rs();
			}
		}

        /// <summary>
        /// Releases the resources held by the wrapper.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            // Finalization is skipped because cleanup has already run.
            GC.SuppressFinalize(this);
        }
    }
}
