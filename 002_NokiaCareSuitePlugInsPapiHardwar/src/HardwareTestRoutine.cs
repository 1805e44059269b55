using System;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest
{
    /// <summary>
    ///     Represents a routine that starts or stops a hardware test.
    /// </summary>
    /// <param name="progress">The sink the routine reports its progress percentage to</param>
    public delegate void HardwareTestRoutine(IProgress<int> progress);
}
