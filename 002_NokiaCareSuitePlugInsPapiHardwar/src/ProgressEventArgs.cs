using System;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest
{
    /// <summary>
    ///     Represents arguments for the ProgressChanged event.
    /// </summary>
    internal sealed class ProgressEventArgs : EventArgs
    {
        /// <summary>
        ///     Initializes a new instance of the ProgressEventArgs type.
        /// </summary>
        /// <param name="progressPercentage">The progress percentage</param>
        public ProgressEventArgs(int progressPercentage)
        {
            // Out-of-range values are clamped rather than rejected, so ProgressPercentage always
            // lies in 0 to 100; for example -5 gives 0 and 150 gives 100.
            if (progressPercentage < 0)
            {
                ProgressPercentage = 0;
            }
            else if (progressPercentage > 100)
            {
                ProgressPercentage = 100;
            }
            else
            {
                ProgressPercentage = progressPercentage;
            }
        }

        /// <summary>
        ///     Gets the progress percentage.
        /// </summary>
        public int ProgressPercentage { get; private set; }
    }
}
