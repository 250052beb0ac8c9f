/*
 * Names the two command-line verbs, listfolders and export, as constants.
 */
namespace Dordaren.SsrsUtility.Core
{
  public static class CommandConstants
  {
    public const string CommandArgumentNameListFolders = "listfolders";

    public const string CommandArgumentNameExportReports = "export";
  }
}
