namespace ADEWrapper {
    public partial class ADEWrapper {
        /// <summary>
        /// Releases the object connection to ADE; the wrapper is disconnected afterwards.
        /// </summary>
        private void rs() {
            _isConnected = false;
        }
    }
}
