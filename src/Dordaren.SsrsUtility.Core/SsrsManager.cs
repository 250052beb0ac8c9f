/*
 * Holds one shared reporting-service proxy that commands create with Initialize and then use
 * through Instance to list folders or save report definitions. Instance is null until the first
 * Initialize, and each later call replaces it.
 */
using Dordaren.SsrsUtility.Core.ReportService2010;
using System.Collections.Generic;
using System.IO;
using System.IO.Enumeration;
using System.Linq;

namespace Dordaren.SsrsUtility.Core
{
  public class SsrsManager
  {
    private readonly ReportingService2010 service = new ReportingService2010();

    private SsrsManager(string url)
    {
      service.Url = url;
    }

    public static SsrsManager Instance { get; private set; }

    public static void Initialize(string serverUrl, string virtualDirectory = "ReportServer")
    {
      Instance = new SsrsManager("http://" + serverUrl + "/" + virtualDirectory + "/ReportService2010.asmx");
    }

    public List<string> GetFolders(string filter)
    {
      var folders = service.ListChildren("/", true).Where(x => x.TypeName == "Folder");

      // The filter is a simple wildcard matched against the whole path, ignoring case.
      return folders.Select(x => x.Path).Where(x => FileSystemName.MatchesSimpleExpression(filter, x)).ToList();
    }

    public void ExportDefinitions(string folder, string targetPath)
    {
      foreach (var item in service.ListChildren(folder, false))
      {
        if (item.TypeName == "Report")
        {
          // Each report becomes name.rdl in targetPath, replacing any file with that name.
          File.WriteAllBytes(Path.Combine(targetPath, item.Name + ".rdl"), service.GetItemDefinition(item.Path));
        }
      }
    }
  }
}
