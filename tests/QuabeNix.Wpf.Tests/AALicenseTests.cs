/*
 * Checks that AALicense.Parse throws FormatException for each text that is not a key signed for
 * the product it is given.
 */
using System;
using QuabeNix.License;
using Xunit;

namespace QuabeNix.Wpf.Tests
{
    public class AALicenseTests
    {
        [Theory]
        [InlineData("")]
        [InlineData("ZALVOTODeploy|2030-01-01")]
        [InlineData("ZALVOTODeploy|2030-01-01|AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==")]
        [InlineData("ZALVOTODeploy|2030-01-01|not base64!")]
        [InlineData("ZALVOTODeploy|2030-13-45|AAAA")]
        [InlineData("ZALVOTODeploy Pro|2030-01-01|AAAA")]
        public void ParseRefusesWhatIsNotAKeySignedForTheProduct(string text)
        {
            // The cases fail different checks in Parse. Empty text and the two-part text fail the
            // count of three parts. The " Pro" code fails the product comparison, 2030-13-45 fails
            // the date parse, and "not base64!" fails the signature decode.
            Assert.Throws<FormatException>(() => AALicense.Parse(text, "ZALVOTODeploy", new DateTime(2026, 12, 1)));
        }
    }
}
