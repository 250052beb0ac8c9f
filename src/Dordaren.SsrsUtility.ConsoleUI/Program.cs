/*
 * Command-line entry point that picks a command by the first argument and hands the whole argument
 * array to that command's object, which reads its own parameters and runs. With no arguments or an
 * unrecognized command name it prints the available command names. A missing-argument exception
 * ends the program quietly, while any other exception is printed in full. A second routine reads
 * positional arguments directly, initializes the shared manager singleton, and then either lists
 * folders or exports definitions.
 */
using Dordaren.SsrsUtility.Core;
using System;
using System.Text;

namespace Dordaren.SsrsUtility.ConsoleUI
{
  class Program
  {
    static void Main(string[] args)
    {
      if (args.Length == 0)
      {
        DisplayUsage();
      }
      else
      {
        try
        {
          string commandName = args[0];

          // The command name is compared exactly, so its case must match the constant.
          if (commandName == CommandConstants.CommandArgumentNameListFolders)
          {
            // The full array, including the command name at index 0, is passed so that the command
            // parses its own options.
            var command = new ListFoldersCommand(args);
            command.Run();
          }
          else if (commandName == CommandConstants.CommandArgumentNameExportReports)
          {
            var command = new ExportReportsCommand(args);

            command.Run();
          }
          else
          {
            DisplayUsage();
          }
        }
        catch (MissingArgumentException)
        {
          // Ends without printing anything further when a required argument is absent.
          return;
        }
        catch (Exception ex)
        {
          Console.WriteLine(ex.ToString());
        }
      }
    }

    /// <summary>
    /// The listed commands come from the same constants Main matches on, so the help text stays in
    /// step with dispatch.
    /// </summary>
    private static void DisplayUsage()
    {
      string indent = "\t";

      var sb = new StringBuilder();

      sb.AppendLine();
      sb.AppendLine("SQL Server Reporting Services Utility");
      sb.AppendLine("Example Consulting, Inc.");
      sb.AppendLine("www.consulting.example");

      sb.AppendLine();

      sb.AppendLine("Available commands:");

      sb.AppendLine(indent + CommandConstants.CommandArgumentNameListFolders);
      sb.AppendLine(indent + CommandConstants.CommandArgumentNameExportReports);

      Console.WriteLine(sb.ToString());
    }

    /// <summary>
    /// Reads arguments by position: the command at 0 and the server at 1, plus the folder at 2 and
    /// the target at 3 for export. Fewer arguments throw IndexOutOfRangeException.
    /// </summary>
    static void Main2(string[] args)
    {
      string command = args[0];
      string serverUrl = args[1];

      // Only this one server name gets the explicit instance name, and every other server uses the
      // default overload.
      if (serverUrl == "REPORTSRV01")
      {
        // SQL 2008
        SsrsManager.Initialize(serverUrl, "ReportServer_SSRS2008");
      }
      else
      {
        // SQL 2012 and newer
        SsrsManager.Initialize(serverUrl);
      }

      if (command == "listfolders")
      {
        // The "*" pattern is passed in the folder request, and each result is written on its own
        // line.
        var results = SsrsManager.Instance.GetFolders("*");

        results.ForEach(x => Console.WriteLine(x));
      }
      else if (command == "export")
      {
        DoExport(args, serverUrl);
      }
      else
      {
        Console.Error.WriteLine("Unknown command");
      }

      if (string.IsNullOrWhiteSpace(serverUrl))
      {
        Console.Error.WriteLine("Server url was empty.");
      }
    }

    /// <summary>
    /// Empty folder or target values are reported on the error stream, but the export call still
    /// follows.
    /// </summary>
    private static void DoExport(string[] args, string serverUrl)
    {
      string folder = args[2];
      string targetPath = args[3];

      if (string.IsNullOrWhiteSpace(folder))
      {
        Console.Error.WriteLine("Folder was empty.");
      }

      if (string.IsNullOrWhiteSpace(targetPath))
      {
        Console.Error.WriteLine("Target path was empty.");
      }

      Console.WriteLine("Contacting '{0}' to export '{1}' to path '{2}'.", serverUrl, folder, targetPath);

      SsrsManager.Instance.ExportDefinitions(folder, targetPath);
    }
  }
}
