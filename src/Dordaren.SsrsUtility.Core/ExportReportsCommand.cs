/*
 * Saves the report definitions found directly in one server folder into a local directory as .rdl
 * files, taking server, folder and target from args.
 */
using System;

namespace Dordaren.SsrsUtility.Core
{
  public class ExportReportsCommand
  {
    private readonly string serverUrl, folder, targetPath;

    public ExportReportsCommand(string[] args)
    {
      // args[0] is the verb, so three more values are needed; otherwise the usage line prints
      // first.
      if (args.Length < 4)
      {
        Console.WriteLine("Usage: export SERVER FOLDER TARGETPATH");

        throw new MissingArgumentException();
      }

      serverUrl = args[1];
      folder = args[2];
      targetPath = args[3];
    }

    public void Run()
    {
      SsrsManager.Initialize(serverUrl);

      Console.WriteLine("Contacting '{0}' to export '{1}' to path '{2}'.", serverUrl, folder, targetPath);

      SsrsManager.Instance.ExportDefinitions(folder, targetPath);
    }
  }
}
