/*
 * Tests the OrbitSetup installer on Mono: the setup window's labels and buttons, the OrbitCheck
 * toggle, Localization lookups, Program.Refusal's argument checks and SetupWindow.CheckFolder's
 * folder rules. Each test points XDG_CONFIG_HOME at a fresh temporary folder, so the saved
 * language file lands there. Dispose restores the variable and deletes the folder. Because
 * Localization.Language is shared static state that some tests change, the constructor resets it
 * to English.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using OrbitSetup;
using Xunit;

public class SetupTests : IDisposable {
  readonly string dir = Path.Combine(Path.GetTempPath(), "orbit-setup-" + Guid.NewGuid().ToString("N"));
  /// <summary>
  /// The variable is process-wide, so its old value is kept here and restored in Dispose.
  /// </summary>
  readonly string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

  public SetupTests() {
    Directory.CreateDirectory(dir);
    // Mono reads ApplicationData from XDG_CONFIG_HOME, so the saved choice stays in the test's folder.
    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
    Localization.Language = "en";
  }

  public void Dispose() {
    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
    Directory.Delete(dir, true);
  }

  /// <summary>
  /// Probe exposes the protected OnClick, OnKeyDown and OnKeyUp handlers, so input can be simulated
  /// without showing a window.
  /// </summary>
  class Probe : OrbitCheck {
    public void Tap() { OnClick(EventArgs.Empty); }
    public void Press(Keys key) { OnKeyDown(new KeyEventArgs(key)); OnKeyUp(new KeyEventArgs(key)); }
  }

  [Fact]
  public void LanguageChoiceRelabelsWindowAndIsSaved() {
    using (var window = new SetupWindow(null)) {
      // The first element of each Choices entry is the language code. Selecting it switches
      // Localization.Language and relabels the window.
      window.Languages.SelectedIndex = Array.FindIndex(Localization.Choices, c => c[0] == "de");
      Assert.Equal("de", Localization.Language);
      Assert.Equal("Dein Bot.\nDeine Regeln.", window.Headline.Text);
      Assert.Equal("Orbit installieren  →", window.Install.Text);
      Assert.Equal("Ich stimme den Vorschaubedingungen zu.", window.Terms.Text);
      Assert.Equal("01 / WILLKOMMEN", window.Step.Text);
      // The choice is saved as JSON in an Orbit folder under the redirected config home.
      Assert.Equal("{\"language\":\"de\"}", File.ReadAllText(Path.Combine(dir, "Orbit", "installer-language.json")));
    }
  }

  [Fact]
  public void InstallButtonFollowsTermsBox() {
    using (var window = new SetupWindow(null)) {
      Assert.False(window.Install.Enabled);
      // Install becomes enabled only while Terms is checked and follows it both ways.
      window.Terms.Checked = true;
      Assert.True(window.Install.Enabled);
      window.Terms.Checked = false;
      Assert.False(window.Install.Enabled);
    }
  }

  [Fact]
  public void CheckTogglesOnceOnClickSpaceAndDefaultAction() {
    using (var check = new Probe()) {
      var changes = 0;
      check.CheckedChanged += delegate { changes++; };
      check.Tap();
      Assert.True(check.Checked);
      check.Press(Keys.Space);
      Assert.False(check.Checked);
      check.AccessibilityObject.DoDefaultAction();
      Assert.True(check.Checked);
      // A click, Space and the accessibility default action each toggle once, giving three
      // changes.
      Assert.Equal(3, changes);
      // Enter must not toggle, and once disabled, clicks and default actions are ignored, so both
      // Checked and the count stay unchanged.
      check.Press(Keys.Enter);
      check.Enabled = false;
      check.Tap();
      check.AccessibilityObject.DoDefaultAction();
      Assert.True(check.Checked);
      Assert.Equal(3, changes);
    }
  }

  [Fact]
  public void TextComesFromTheTable() {
    Localization.Language = "fr";
    // Lookups use the Dutch text as the key. Unknown keys come back unchanged, and in Dutch the
    // key itself is the text.
    Assert.Equal("Parcourir", Localization.L("Kiezen"));
    Assert.Equal("Geen vertaling", Localization.L("Geen vertaling"));
    Localization.Language = "nl";
    Assert.Equal("Kiezen", Localization.L("Kiezen"));
  }

  [Fact]
  public void ArgumentsDecideTheStart() {
    Assert.Null(Program.Refusal(new string[0]));
    Assert.Equal("Onbekende installatieoptie.", Program.Refusal(new[] { "--bogus" }));
    // --auto is accepted only for a folder that already contains Orbit.exe.
    Assert.Equal("Automatisch installeren is alleen voor app-updates beschikbaar.", Program.Refusal(new[] { "--auto", dir }));
    File.WriteAllText(Path.Combine(dir, "Orbit.exe"), "");
    Assert.Null(Program.Refusal(new[] { "--auto", dir }));
  }

  [Fact]
  public void FolderRules() {
    var root = Path.Combine(dir, "folders");
    var length = "Kies een lokale installatiemap met maximaal 180 tekens.";
    var system = "Deze map bevat systeem- of gebruikersgegevens. Kies een aparte Orbit-installatiemap.";
    var redirected = "Kies een gewone map zonder omleiding.";
    var full = "Deze map is niet leeg. Kies een lege map of je bestaande Orbit-installatie.";
    Assert.Equal(length, SetupWindow.CheckFolder(""));
    // A relative path and a UNC share get the same message as an over-long path.
    Assert.Equal(length, SetupWindow.CheckFolder("Orbit"));
    Assert.Equal(length, SetupWindow.CheckFolder(@"\\server\share\Orbit"));
    // The root path plus a 180-character name exceeds the 180-character limit.
    Assert.Equal(length, SetupWindow.CheckFolder(Path.Combine(root, new string('a', 180))));
    Assert.Equal(system, SetupWindow.CheckFolder(Path.GetPathRoot(dir)));
    Assert.Equal(system, SetupWindow.CheckFolder(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)));
    Assert.Equal(system, SetupWindow.CheckFolder(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData))));
    Directory.CreateDirectory(Path.Combine(root, "empty"));
    // ln creates a symbolic link. Both the link and a not-yet-existing path beneath it are
    // refused.
    Process.Start("ln", "-s " + Path.Combine(root, "empty") + " " + Path.Combine(root, "link")).WaitForExit();
    Assert.Equal(redirected, SetupWindow.CheckFolder(Path.Combine(root, "link")));
    Assert.Equal(redirected, SetupWindow.CheckFolder(Path.Combine(root, "link", "new", "Orbit")));
    File.WriteAllText(Path.Combine(root, "other.txt"), "");
    // A non-empty folder is refused unless it holds Orbit.exe, as checked below. Empty and
    // not-yet-created folders pass.
    Assert.Equal(full, SetupWindow.CheckFolder(root));
    Assert.Null(SetupWindow.CheckFolder(Path.Combine(root, "empty")));
    Assert.Null(SetupWindow.CheckFolder(Path.Combine(root, "new", "Orbit")));
    File.WriteAllText(Path.Combine(root, "Orbit.exe"), "");
    Assert.Null(SetupWindow.CheckFolder(root));
  }

  [Fact]
  public void InstallWithoutPayloadEndsOnFailurePage() {
    using (var window = new SetupWindow(null)) {
      window.Show();
      window.Folder.Input.Text = Path.Combine(dir, "Orbit");
      window.Terms.Checked = true;
      // Installing runs asynchronously, so right after the click either page may be showing.
      window.Install.PerformClick();
      Assert.True(window.Installing.Visible || window.Failed.Visible);
      // Pumps the message loop for up to 200 × 50 ms, about 10 s, until the failure page appears.
      for (var i = 0; i < 200 && !window.Failed.Visible; i++) { Application.DoEvents(); Thread.Sleep(50); }
      Assert.True(window.Failed.Visible);
      // With no payload, the failure reason appears in English because the constructor set the
      // language to en.
      Assert.Equal("Installation files are missing. Download the latest setup again.", window.Reason.Text);
      Assert.Equal("INSTALLATION INTERRUPTED", window.Step.Text);
    }
  }
}
