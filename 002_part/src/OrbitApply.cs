using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

/// Leest het plan dat de updater heeft gemaakt, wacht tot de oude Orbit is afgelopen, zet de
/// oude bestanden opzij in de back-up, legt de nieuwe op hun plaats, zet de weergegeven versie
/// in Windows goed, en start Orbit opnieuw op.
///
/// Gaat het mis, dan worden de bestanden teruggezet en een bericht geschreven.
static class OrbitApply {
  static string resultFile;

  static int Main(string[] args) {
    if (args.Length != 1) return 2;
    var plan = Path.GetFullPath(args[0]);
    resultFile = Path.Combine(Path.GetDirectoryName(plan), "apply-result.txt");

    var fields = new Dictionary<string, string>();
    var exeArgs = new List<string>();
    var entries = new List<KeyValuePair<string, string>>(); // kind (copy/delete) en pad
    try {
      var lines = File.ReadAllLines(plan, Encoding.UTF8);
      if (lines.Length == 0 || lines[0] != "orbit-apply 1") throw new Exception("Onbekend plan");
      for (var i = 1; i < lines.Length; i++) {
        var tab = lines[i].IndexOf('\t');
        if (tab < 0) continue;
        var key = lines[i].Substring(0, tab);
        var value = lines[i].Substring(tab + 1);
        if (key == "copy" || key == "delete") entries.Add(new KeyValuePair<string, string>(key, value));
        else if (key == "arg") exeArgs.Add(value);
        else fields[key] = value;
      }
    } catch (Exception e) {
      Write("failed", "Plan onleesbaar: " + e.Message);
      return 3;
    }

    // Trailing separator matters: Inside compares paths by prefix, so without it a sibling folder
    // such as "app2" would pass as inside "app".
    var install = Path.GetFullPath(fields["install"]).TrimEnd('\\') + "\\";
    var stage = Path.GetFullPath(fields["stage"]).TrimEnd('\\') + "\\";
    var backup = stage + "backup\\";
    var exe = fields.ContainsKey("exe") ? fields["exe"] : "";

    WaitForExit(fields.ContainsKey("pid") ? fields["pid"] : "");

    // Each entry records kind, target and backup path ("" when no old file existed), so Rollback
    // knows what to undo.
    var done = new List<string[]>(); // kind, doel, back-up
    try {
      foreach (var entry in entries) {
        var target = Inside(install, entry.Value);
        var saved = "";
        if (File.Exists(target)) {
          saved = Inside(backup, entry.Value);
          Directory.CreateDirectory(Path.GetDirectoryName(saved));
          if (File.Exists(saved)) File.Delete(saved);
          Retry(() => File.Move(target, saved));
        }
        // Recorded before the new file is moved in, so a failed copy still gets its old file
        // restored.
        done.Add(new[] { entry.Key, target, saved });

        if (entry.Key == "copy") {
          var source = Inside(stage + "files\\", entry.Value);
          Directory.CreateDirectory(Path.GetDirectoryName(target));
          Retry(() => File.Move(source, target));
        }
      }
    } catch (Exception e) {
      var note = Rollback(done);
      Write("failed", "Bestanden vervangen mislukt: " + e.Message + note);
      // The old version is restarted without the plan's arguments or "--updated".
      Launch(exe, install, new List<string>());
      return 1;
    }

    // Gelukt: de versie in Windows kan pas nu worden verhoogd.
    if (fields.ContainsKey("version")) SetDisplayVersion(install, fields["version"]);

    Write("success", entries.Count + " bestanden bijgewerkt.");
    // Appended only on success, so the app can tell it was restarted after a finished update.
    exeArgs.Add("--updated");
    Launch(exe, install, exeArgs);
    return 0;
  }

  static string Inside(string root, string rel) {
    // Any "..", drive colon or leading slash is refused outright, even where the resolved path
    // would stay inside the root.
    if (rel.Contains("..") || rel.Contains(":") || rel.StartsWith("/")) throw new Exception("Onveilig pad: " + rel);
    root = Path.GetFullPath(root);
    var full = Path.GetFullPath(Path.Combine(root, rel.Replace('/', '\\')));
    if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase)) throw new Exception("Pad buiten map: " + rel);
    return full;
  }

  static void WaitForExit(string pid) {
    int id;
    if (!int.TryParse(pid, out id)) return;
    // Waits at most 60 seconds; the update then goes on even if the process is still running,
    // leaving locks to Retry.
    try { using (var p = Process.GetProcessById(id)) p.WaitForExit(60000); }
    catch (ArgumentException) { /* al afgelopen */ }
  }

  /// De oude Orbit kan nog even bezig zijn na zijn eigen afsluiting: blijven proberen is
  /// beter dan meteen de update op te geven.
  static void Retry(Action action) {
    // Up to 61 attempts 500 ms apart, about 30 seconds for locks held by the exiting app.
    for (var i = 0; ; i++) {
      try { action(); return; }
      catch (FileNotFoundException) { throw; }
      catch (DirectoryNotFoundException) { throw; }
      catch (IOException) { if (i >= 60) throw; Thread.Sleep(500); }
      catch (UnauthorizedAccessException) { if (i >= 60) throw; Thread.Sleep(500); }
    }
  }

  /// <summary>
  /// Walks the list backwards so the last change is undone first; one failing file is counted and
  /// the rest are still tried.
  /// </summary>
  static string Rollback(List<string[]> done) {
    var failed = 0;
    for (var i = done.Count - 1; i >= 0; i--) {
      try {
        var target = done[i][1];
        var saved = done[i][2];
        // Only copy entries put a new file at the target; for delete entries the target is already
        // gone.
        if (done[i][0] == "copy" && File.Exists(target)) File.Delete(target);
        if (saved != "" && File.Exists(saved)) File.Move(saved, target);
      } catch { failed++; }
    }
    return failed == 0 ? " Alles is teruggezet." : " " + failed + " bestanden konden niet worden teruggezet; gebruik Herstellen of de setup.";
  }

  /// Zet de weergegeven versie van de installatie in Windows.
  static void SetDisplayVersion(string install, string version) {
    try {
      using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
          @"Software\Microsoft\Windows\CurrentVersion\Uninstall", true)) {
        if (key == null) return;
        foreach (var name in key.GetSubKeyNames()) {
          using (var sub = key.OpenSubKey(name, true)) {
            var at = sub == null ? null : sub.GetValue("InstallLocation") as string;
            if (at == null) continue;
            // The registry path is given the same trailing backslash as install before comparing;
            // every matching uninstall entry is updated.
            if (!string.Equals(at.TrimEnd('\\') + "\\", install, StringComparison.OrdinalIgnoreCase)) continue;
            sub.SetValue("DisplayVersion", version);
          }
        }
      }
    } catch { }
  }

  static void Launch(string exe, string install, List<string> args) {
    if (exe == "" || !File.Exists(exe)) return;
    try {
      var quoted = new List<string>();
      // Quotes inside an argument are removed, because they would break the quoting around it, and
      // trailing backslashes are doubled, so that they don't escape the closing quote.
      foreach (var arg in args) quoted.Add("\"" + Regex.Replace(arg.Replace("\"", ""), @"(\\+)\z", "$1$1") + "\"");
      Process.Start(new ProcessStartInfo(exe, string.Join(" ", quoted)) {
        UseShellExecute = false, WorkingDirectory = Path.GetFullPath(install)
      });
    } catch { /* dan moet de gebruiker Orbit zelf starten */ }
  }

  static void Write(string state, string message) {
    try {
      // The timestamp uses round-trip format; writing errors are ignored, so a missing result file
      // means no state was recorded.
      File.WriteAllText(resultFile, state + "\r\n" + message + "\r\n" + DateTime.UtcNow.ToString("o"), new UTF8Encoding(false));
    } catch { }
  }
}
