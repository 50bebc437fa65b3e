/*
 * Runs the OrbitApply executable under mono against a fresh temporary install and stage folder,
 * then checks what it left behind. Each test writes a plan file through Apply, and Run launches
 * the executable and returns its exit code. Result then reads apply-result.txt from the test
 * folder. The tests check that copy and delete steps are applied with backups and undone on
 * failure, and that the app in the plan is restarted. The constructor seeds old files in the
 * install folder and new ones under stage/files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Xunit;

public class ApplyTests : IDisposable {
  /// <summary>
  /// Each test gets its own unique folder, deleted in Dispose, so tests never see each other's
  /// files.
  /// </summary>
  readonly string dir = Path.Combine(Path.GetTempPath(), "orbit-apply-" + Guid.NewGuid().ToString("N"));
  string Install { get { return Path.Combine(dir, "install"); } }
  string Stage { get { return Path.Combine(dir, "stage"); } }
  string Started { get { return Path.Combine(dir, "started.txt"); } }

  public ApplyTests() {
    Directory.CreateDirectory(Install);
    Directory.CreateDirectory(Path.Combine(Stage, "files"));
    File.WriteAllText(Path.Combine(Install, "a.txt"), "old a");
    File.WriteAllText(Path.Combine(Install, "gone.txt"), "old gone");
    File.WriteAllText(Path.Combine(Stage, "files", "a.txt"), "new a");
    // app.sh writes each argument on its own line to a .part file and then renames it, so
    // Restarted only ever reads a complete list. With no arguments the loop writes nothing, which
    // leaves an empty started.txt.
    File.WriteAllText(Path.Combine(Install, "app.sh"), "#!/bin/sh\nfor a in \"$@\"; do printf '%s\\n' \"$a\"; done > '" + Started + ".part'\nmv '" + Started + ".part' '" + Started + "'\n");
    // The plan's exe line points at app.sh, so it must be executable for the restart to work.
    Process.Start("chmod", "+x " + Path.Combine(Install, "app.sh")).WaitForExit();
  }

  public void Dispose() { Directory.Delete(dir, true); }

  int Apply(params string[] lines) {
    var plan = Path.Combine(dir, "plan.txt");
    // Plan layout: the header "orbit-apply 1", then tab-separated install, stage and exe entries,
    // then the caller's step lines. Every line ends with a newline.
    File.WriteAllText(plan, "orbit-apply 1\ninstall\t" + Install + "\nstage\t" + Stage + "\nexe\t" + Path.Combine(Install, "app.sh") + "\n" + string.Join("\n", lines) + "\n");
    return Run(plan);
  }

  static int Run(params string[] args) {
    var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OrbitApply.exe");
    var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { UseShellExecute = false };
    // MONO_IOMAP=all makes Mono map Windows-style paths, such as backslashes and case differences,
    // onto the Unix file system.
    info.EnvironmentVariables["MONO_IOMAP"] = "all";
    using (var p = Process.Start(info)) { p.WaitForExit(); return p.ExitCode; }
  }

  string[] Result() { return File.ReadAllLines(Path.Combine(dir, "apply-result.txt")); }

  string[] Restarted() {
    // Polls up to 100 times at 100 ms, about 10 s, for the restarted app. If the file never
    // appears, ReadAllLines throws and the test fails.
    for (var i = 0; i < 100 && !File.Exists(Started); i++) Thread.Sleep(100);
    return File.ReadAllLines(Started);
  }

  string Read(params string[] parts) { return File.ReadAllText(Path.Combine(dir, Path.Combine(parts))); }

  [Fact]
  public void AppliesPlanSetsVersionAndRestartsWithArguments() {
    Directory.CreateDirectory(Path.Combine(Stage, "files", "sub"));
    File.WriteAllText(Path.Combine(Stage, "files", "sub", "b.txt"), "new b");
    var entries = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
    var name = "OrbitTest-" + Guid.NewGuid().ToString("N");
    // This uninstall entry's InstallLocation matches the install folder, which gives the version
    // step a key to write DisplayVersion into. The finally block removes the key even if the
    // assertions fail.
    using (var key = Registry.CurrentUser.CreateSubKey(entries + "\\" + name)) key.SetValue("InstallLocation", Install);
    try {
      Assert.Equal(0, Apply("version\t9.8.7", "arg\t--first", "arg\ttwo words", "arg\tC:\\Orbit\\", "copy\ta.txt", "copy\tsub/b.txt", "delete\tgone.txt"));
      using (var key = Registry.CurrentUser.OpenSubKey(entries + "\\" + name)) Assert.Equal("9.8.7", key.GetValue("DisplayVersion"));
    } finally { Registry.CurrentUser.DeleteSubKeyTree(entries + "\\" + name); }
    // The count covers both copies and the delete: a.txt, sub/b.txt and gone.txt make 3.
    Assert.Equal(new[] { "success", "3 bestanden bijgewerkt." }, Result().Take(2));
    Assert.Equal("new a", Read("install", "a.txt"));
    Assert.Equal("new b", Read("install", "sub", "b.txt"));
    Assert.False(File.Exists(Path.Combine(Install, "gone.txt")));
    // The replaced and deleted originals are kept under stage/backup.
    Assert.Equal("old a", Read("stage", "backup", "a.txt"));
    Assert.Equal("old gone", Read("stage", "backup", "gone.txt"));
    // The planned arguments arrive in order, with the space and the trailing backslash intact,
    // followed by --updated.
    Assert.Equal(new[] { "--first", "two words", @"C:\Orbit\", "--updated" }, Restarted());
  }

  [Theory]
  [InlineData("copy\tmissing.txt", "Bestanden vervangen mislukt: ")]
  [InlineData("copy\tsub/../../x.txt", "Bestanden vervangen mislukt: Onveilig pad: ")]
  public void FailedStepPutsEveryFileBackAndRestartsWithoutArguments(string bad, string reason) {
    // missing.txt exists in the install folder but not under stage/files, so copying it fails.
    File.WriteAllText(Path.Combine(Install, "missing.txt"), "old missing");
    // The bad step comes last, so the earlier copy and delete must be rolled back. The exit code
    // is 1.
    Assert.Equal(1, Apply("arg\t--first", "copy\ta.txt", "delete\tgone.txt", bad));
    var result = Result();
    Assert.Equal("failed", result[0]);
    Assert.StartsWith(reason, result[1]);
    Assert.EndsWith(" Alles is teruggezet.", result[1]);
    Assert.Equal("old a", Read("install", "a.txt"));
    Assert.Equal("old gone", Read("install", "gone.txt"));
    Assert.Equal("old missing", Read("install", "missing.txt"));
    // After a failure the app restarts with neither the planned arguments nor --updated.
    Assert.Equal(new string[0], Restarted());
  }

  [Fact]
  public void RefusesUnreadablePlanAndMissingArgument() {
    var plan = Path.Combine(dir, "plan.txt");
    // An unknown plan version gives exit code 3 and still writes a failed result; running with no
    // plan path gives 2.
    File.WriteAllText(plan, "orbit-apply 2\ninstall\t" + Install + "\n");
    Assert.Equal(3, Run(plan));
    Assert.Equal("failed", Result()[0]);
    Assert.StartsWith("Plan onleesbaar", Result()[1]);
    Assert.Equal(2, Run());
  }
}
