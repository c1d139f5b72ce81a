// Multipart body for Polarion attachment uploads (missing from the code, written from its callers).
using Flurl.Http;
using Flurl.Http.Configuration;
using Flurl.Http.Content;

namespace AlraNex.Connect.Polarion.Components.RestApi.Client
{
    /// <summary>
    /// multipart/form-data with the boundary written without quotes in the Content-Type header,
    /// the form the server's multipart reader takes.
    /// </summary>
    public class PolarionCapturedMultipartContent : CapturedMultipartContent
    {
        public PolarionCapturedMultipartContent(FlurlHttpSettings settings) : base(settings)
        {
            var boundary = Headers.ContentType!.Parameters.First(p => p.Name == "boundary");
            boundary.Value = boundary.Value!.Trim('"');
        }
    }
}
