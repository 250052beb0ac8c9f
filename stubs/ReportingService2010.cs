// Stand-in for the SSRS web service proxy: serves the folder named by SSRS_CATALOG as the catalog.
using System;
using System.IO;
using System.Linq;

namespace Dordaren.SsrsUtility.Core.ReportService2010
{
  public class CatalogItem
  {
    public string Name, Path, TypeName;
  }

  public class ReportingService2010
  {
    /// <summary>
    /// Url is ignored in this stub, unlike the real proxy, which sends its SOAP calls to that
    /// address.
    /// </summary>
    public string Url;

    private readonly string root = Environment.GetEnvironmentVariable("SSRS_CATALOG") ?? throw new InvalidOperationException("Set SSRS_CATALOG to the catalog's folder.");

    public CatalogItem[] ListChildren(string itemPath, bool recursive)
    {
      var option = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

      var folders = Directory.GetDirectories(root + itemPath, "*", option).Select(x => Item(x, "Folder"));

      var reports = Directory.GetFiles(root + itemPath, "*.rdl", option).Select(x => Item(Path.ChangeExtension(x, null), "Report"));

      return folders.Concat(reports).ToArray();
    }

    public byte[] GetItemDefinition(string itemPath)
    {
      return File.ReadAllBytes(root + itemPath + ".rdl");
    }

    private CatalogItem Item(string path, string typeName)
    {
      return new CatalogItem { Name = Path.GetFileName(path), Path = "/" + Path.GetRelativePath(root, path), TypeName = typeName };
    }
  }
}
