/*
 * Holds an HTML value whose content type defaults to the shared "text/html" constant.
 */
using System;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class HtmlContent
{
    public static readonly string HTML_CONTENT_TYPE = "text/html";

    public string Value { get; set; }
    public string Type { get; set; } = HTML_CONTENT_TYPE;
}
