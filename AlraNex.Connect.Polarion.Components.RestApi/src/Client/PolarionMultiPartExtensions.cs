/*
 * Adds Flurl extensions that send a multipart body with PATCH or POST. Each creates a
 * PolarionCapturedMultipartContent from the request's settings, lets the caller add parts through
 * the callback, then sends it; the callback runs synchronously before sending, so an exception in
 * it means no request goes out.
 */
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using Flurl.Http;
using Flurl.Http.Content;
using Flurl.Http.Testing;
using NLog;
using CommunityToolkit.HighPerformance.Buffers;

using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using System.Text.Encodings.Web;

namespace AlraNex.Connect.Polarion.Components.RestApi.Client
{
    internal static class PolarionMultiPartExtensions
    {
        /// <summary>
        /// By default the returned task completes only after the response content has been read.
        /// </summary>
        internal static Task<IFlurlResponse> PolarionPatchMultipartAsync(this IFlurlRequest request, Action<PolarionCapturedMultipartContent> buildContent, HttpCompletionOption completionOption = HttpCompletionOption.ResponseContentRead, CancellationToken cancellationToken = default)
        {
            var content = new PolarionCapturedMultipartContent(request.Settings);
            buildContent(content);
            return request.SendAsync(HttpMethod.Patch, content, completionOption, cancellationToken);
        }

        /// <summary>
        /// Same as the PATCH variant apart from the HTTP method.
        /// </summary>
        internal static Task<IFlurlResponse> PolarionPostMultipartAsync(this IFlurlRequest request, Action<PolarionCapturedMultipartContent> buildContent, HttpCompletionOption completionOption = HttpCompletionOption.ResponseContentRead, CancellationToken cancellationToken = default)
        {
            var content = new PolarionCapturedMultipartContent(request.Settings);
            buildContent(content);
            return request.SendAsync(HttpMethod.Post, content, completionOption, cancellationToken);
        }
    }
}
