/*
 * Groups the license file extension, product and contract names, version strings and the trial
 * length in days as constants.
 */
namespace AlraNex.Configuration.Shared;

public static class LicensingConstants
{
   public const string LICENSE_FILE_EXTENSION  = ".lic";
   public const string PRODUCT_NAME_DESKTOP = "alranex3";
   public const string PRODUCT_NAME_WEB = "alranex3";
   public const string PRODUCT_NAME_AUTOMATION = "alranex3.automation";
   public const string CONTRACT_ACADEMIC = "academic";
   /// <summary>
   /// Unlike the consts here, this is static readonly, so callers read it at run time and a changed
   /// value needs no rebuild of dependent code.
   /// </summary>
   public static readonly string PRODUCT_VERSION = "2026.10";
   public const string PRODUCT_VERSION_DEMO = "4.0";
   public const int MAX_DAYS_DEMO = 30;
}
