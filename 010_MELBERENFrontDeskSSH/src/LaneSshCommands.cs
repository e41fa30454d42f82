/*
 * Runs maintenance commands on remote hosts over SSH and SFTP, all with one fixed login: power
 * commands, service restarts, version and remote-desktop ID queries, file upload, folder clearing
 * and an update script. Each public method opens its own client, connects, does its work and
 * disposes the client, so no connection is shared between calls. Most helpers turn failures into
 * false or a shorter list. GetAnydeskId instead lets connection errors and nonzero exit statuses
 * surface as exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace MELBEREN.FrontDesk.SSH;

public static class LaneSshCommands
{
    private static readonly string RPI_USER = "pi";
    private static readonly string RPI_PASS = "<RPI_PASSWORD>";

    public static bool Reboot(string host)
    {
        return _runCommandWithConnectionLostException(host, "sudo reboot");
    }
    public static bool Shutdown(string host)
    {
        return _runCommandWithConnectionLostException(host, "sudo shutdown -h -P now");
    }
    public static string GetAnydeskId(string host)
    {
        return _runCommand(host, "anydesk --get-id");
    }
    public static bool RestartScoringService(string host)
    {
        // Reports false when a restart fails or the host is unreachable.
        return _tryToRunCommandsAndExitIfAnyError(host, new string[] { "sudo systemctl restart ui", "sudo systemctl restart scoring" });
    }
    public static List<string> GetAppVersions(string host)
    {
        // Profile is sourced first so the variables naming the two programs are defined in the
        // non-interactive session. The scoring version comes first in the list and the UI version
        // second.
        return _tryToRunCommandsWithStringResult(host, new string[] { "source ~/.profile; $SCORING_APP --version", "source ~/.profile; $UI_APP --version" });
    }
    public static bool UploadFile(string host, string filename, string destination, Action<ulong> uploadCallBack)
    {
       
        using var client = new SftpClient(host, RPI_USER, RPI_PASS);
        try
        {
            client.Connect();
            using (var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                // An existing file at the destination is overwritten. The callback receives the
                // number of bytes uploaded so far.
                client.UploadFile(fileStream, destination, canOverride: true, uploadCallBack);
            }
            return true;
        }
        catch
        {
            return false;
        }
    }
    public static bool RunUpdateSh(string host, string updatefileName)
    {
        // The helper ignores the exit status, so true only means the script was started over a
        // working connection, not that the update succeeded.
        return _tryToRunCommand(host, $"source ~/.profile; $HOME/update.sh {_shellQuote(updatefileName)}");
    }
    public static bool DeleteAllFilesInFolder(string host, string folder)
    {
       
        using var client = new SftpClient(host, RPI_USER, RPI_PASS);
        try
        {
            client.Connect();
            // Deletes the files, removes the folder and recreates it empty. If creation fails after
            // deletion, the folder is left missing and false is returned.
            foreach (var file in client.ListDirectory(folder))
            {
                // Only regular files are deleted, so directory entries such as "." and ".." are
                // skipped.
                if (file.IsRegularFile) client.DeleteFile(file.FullName);
            }
            client.DeleteDirectory(folder);
            client.CreateDirectory(folder);
            return true;
        }
        catch
        {
            return false;
        }
    }

    #region private methods
    private static string _shellQuote(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }
        // Wraps the value in single quotes and turns each inner quote into '\'' so the shell reads
        // it as one literal argument; for example, it's becomes 'it'\''s'. A null or empty value
        // gives an empty string, so the script receives no argument.
        return "'" + value.Replace("'", "'\\''") + "'";
    }
    private static bool _runCommandWithConnectionLostException(string host, string cmd)
    {
        try
        {
            using var client = new SshClient(host, RPI_USER, RPI_PASS);
            try
            {
                client.Connect();
            }
            catch
            {
                // A failed connect returns false here, so it is never mistaken for the dropped
                // session that a reboot causes.
                return false;
            }
            return client.RunCommand(cmd).ExitStatus == 0;
        }
        catch (Exception e)
        {
            // Reboot and shutdown may drop the session before RunCommand returns, so a lost
            // connection counts as success, whatever the wording of its message.
            if (e is SshConnectionException || e is SocketException)
            {
                return true;
            }
        }


        // Reached when any other exception occurs.
        return false;
    }
    private static string _runCommand(string host, string cmd)
    {
        using var ssh = new SshClient(host, RPI_USER, RPI_PASS);
        ssh.Connect();
        var result = ssh.RunCommand(cmd);
        if (result.ExitStatus == 0)
        {
            return result.Result;
        }
        else
        {
            // The message carries the command's standard output only.
            throw new Exception($"Commmad ERR:{result.Result}");
        }

    }
    private static bool _tryToRunCommand(string host, string cmd)
    {
        using var ssh = new SshClient(host, RPI_USER, RPI_PASS);
        try
        {
            ssh.Connect();
            ssh.RunCommand(cmd);
            return true;
        }
        catch
        {
            return false;
        }

    }
    private static bool _tryToRunCommandsAndExitIfAnyError(string host, string[] cmds)
    {
        using var ssh = new SshClient(host, RPI_USER, RPI_PASS);
        try
        {
            ssh.Connect();

            // Commands run in order on one connection. The first nonzero exit stops the loop, so
            // later commands never run and earlier ones are not undone. If restarting ui fails,
            // scoring is not restarted.
            foreach (var cmd in cmds)
            {
                var result = ssh.RunCommand(cmd);
                if (result.ExitStatus != 0)
                {
                    return false;
                }

            }

            return true;
        }
        catch
        {
            return false;
        }

    }
    private static List<string> _tryToRunCommandsWithStringResult(string host, string[] cmds)
    {
        List<string> result = new();
        using var ssh = new SshClient(host, RPI_USER, RPI_PASS);

        try
        {
            ssh.Connect();

            foreach (var cmd in cmds)
            {
                var res = ssh.RunCommand(cmd);
                if (res.ExitStatus != 0)
                {
                    // The list holds only the results gathered before the failure. If the first
                    // command fails it is empty, so callers must check Count before reading by
                    // position.
                    return result;
                }
                // Trailing newlines are removed first, then any surrounding whitespace.
                result.Add(res.Result.Trim('\n').Trim());
            }

            return result;
        }
        catch
        {
            return result;
        }
    }

    #endregion
}
