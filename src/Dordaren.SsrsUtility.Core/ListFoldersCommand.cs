/*
 * Prints the path of every folder on the given report server, one per line, where args[0] is the
 * verb and args[1] the server.
 */
using System;

namespace Dordaren.SsrsUtility.Core
{
  public class ListFoldersCommand
  {
    private readonly string serverUrl;

    public ListFoldersCommand(string[] args)
    {
      if (args.Length < 2)
      {
        Console.WriteLine("Usage: listfolders SERVER");

        throw new MissingArgumentException();
      }

      serverUrl = args[1];
    }

    public void Run()
    {
      SsrsManager.Initialize(serverUrl);

      // The filter "*" keeps every folder path.
      SsrsManager.Instance.GetFolders("*").ForEach(x => Console.WriteLine(x));
    }
  }
}
