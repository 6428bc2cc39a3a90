using System;
using System.Runtime.InteropServices;

namespace XceedZipLib
{
    /// <summary>
    /// Enum ID definitions for all possible error responses
    /// from the Compression term object.
    /// </summary>
    [GuidAttribute("99E9D070-B463-11D2-8D5F-00105A099264")]
    public enum xcdCompressionError
    {
        // No error
        xceSuccess = 0,
        /// <summary>
        /// 1000 and above are failures, and 0 is success.
        /// </summary>
        xceSessionOpened = 1000,    // Tried to open an already opened session
        xceInitCompression = 1001,	// Unable to initiate compression
        xceUnknownMethod = 1002,	// Tried to use unknown compression method
        xceCompression = 1003,		// Error while compressing
        xceInvalidPassword = 1004,	// Invalid password
        xceChecksumFailed = 1005,	// Invalid checksum
        xceDataRemaining = 1006,	// Garbage at end of data
        xceNotLicensed = 1007,		// Not licensed to use this component
        xceBusy = 1008,				// Component object busy
        xceInvalidEncryption = 1009,// Unknown cryptography method
    }
}
