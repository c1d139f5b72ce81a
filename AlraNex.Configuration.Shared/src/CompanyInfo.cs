/*
 * Holds the sales mail address and the product, contact and help-page addresses as compile-time
 * constants. Because they are const, each value is copied into calling code at build time, so a
 * changed address reaches callers only after they are rebuilt.
 */
namespace AlraNex.Configuration.Shared;

public static class CompanyInfo
{
   public const string MailAddressSales             = "sales@meltebex.example";
   public const string ProductOnlineHelp            = "https://help.meltebex.example/AlraNex/index.html";
   public const string ProductOnlineReviewHelp      = "https://help.meltebex.example/AlraNex/Review.html";
   public const string OnlineContact                = "https://www.meltebex.example/kontakt/";
   public const string ProductUrl                   = "https://meltebex.example/alranex";
   public const string ViolationsHelpUrl            = "https://help.meltebex.example/AlraNex/Inconsistencies.html";
   /// <summary>
   /// The part after '#' makes the browser jump to one section of that page.
   /// </summary>
   public const string WebSettings                  = "https://help.meltebex.example/AlraNex/AlraNex-Web_settings.html#security";
   public const string ViolationsResolveUrl         = "https://help.meltebex.example/AlraNex/Resolving-Inconsistencies.html";
}
