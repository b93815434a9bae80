/*
 * Converts the four C-string fields of a native Resi about-info record into managed strings
 * through StringMarshalling at construction; the properties are read-only afterward.
 */
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Resi.Types
{
    public class AboutInfo
    {
        public string CustomerName { get; }
        public string EncoderName { get; }
        public string EncoderVersion { get; }
        public string ManageUrl { get; }

        public AboutInfo(ProResiAboutInfo.__Internal aboutInfo)
        {
            this.CustomerName = StringMarshalling.StringFromCString(aboutInfo.customerName);
            this.EncoderName = StringMarshalling.StringFromCString(aboutInfo.encoderName);
            this.EncoderVersion = StringMarshalling.StringFromCString(aboutInfo.encoderVersion);
            this.ManageUrl = StringMarshalling.StringFromCString(aboutInfo.manageURL);
        }
    }
}
