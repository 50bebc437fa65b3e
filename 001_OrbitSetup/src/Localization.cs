/*
 * Turns the installer's Dutch UI strings into the user's language. The language code is held in
 * the mutable static field Language. Detect sets it once, when the class is first used, by
 * searching two JSON files in the roaming Orbit data folder. SaveChoice writes the current value
 * back to one of those files, so a later run picks it up again. L looks up a Dutch string in the
 * Text table and picks the translation column that matches Language's position in Order. Any
 * string missing from the table comes back unchanged.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace OrbitSetup
{
    /// <summary>
    /// The installer is a small self-contained program (it cannot load the
    /// application's i18n modules), so its copy is kept as simple data here.
    /// Dutch is the source of truth; additional languages are matched by
    /// position and fall back to Dutch for any string not translated yet.
    /// </summary>
    internal static class Localization
    {
        /// <summary>
        /// Order maps a language code to a column in every Text array: en is 0, fr is 1, de is 2,
        /// zh is 3 and ja is 4. Dutch has no column because it is the dictionary key itself, and L
        /// returns before indexing when Language is "nl". Each array in Text must list exactly
        /// these five translations in this order. If Language holds any other code, IndexOf returns
        /// -1 and L throws for every key that is in Text.
        /// </summary>
        private static readonly string[] Order = { "en", "fr", "de", "zh", "ja" };

        /// <summary>Native names, not translated.</summary>
        public static readonly string[][] Choices = new[]
        {
            new[] { "en", "English" }, new[] { "nl", "Nederlands" },
            new[] { "fr", "Français" }, new[] { "de", "Deutsch" },
            new[] { "zh", "中文" }, new[] { "ja", "日本語" },
        };

        /// <summary>
        /// This initializer runs during type initialization, so the files are read the first time
        /// any member of the class is touched. After that the value only changes by assignment. The
        /// codes in Choices are all either "nl" or listed in Order, so assigning one of them keeps
        /// L working. Changing Language does not persist anything until SaveChoice is called.
        /// </summary>
        public static string Language = Detect();

        /// <summary>
        /// The path is rebuilt on every access: the roaming application-data folder plus "Orbit".
        /// Both the preferences file and the installer's own language file live here, which is how
        /// a language set in the app reaches the installer.
        /// </summary>
        private static string DataDirectory { get {
            return Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData), "Orbit"); } }
        /// <summary>
        /// preferences.json is checked before installer-language.json, and the first match ends the
        /// search. A language saved by the app therefore wins over one saved by the installer. The
        /// result is always one of nl, en, fr, de, zh or ja.
        /// </summary>
        private static string Detect()
        {
            // Accepts "orbit-language" (inside preferences.json) as well as the
            // installer's own {"language":"xx"}.
            foreach (string f in new[] { "preferences.json", "installer-language.json" })
            {
                // A file that cannot be read or matched is skipped, and the next one is tried. The
                // failure is not allowed to escape, because an exception thrown from a static
                // field initializer surfaces as a TypeInitializationException and leaves the whole
                // class unusable.
                try
                {
                    var p = Path.Combine(DataDirectory, f);
                    // A missing file is normal on a first install, so it simply moves on to the
                    // next candidate.
                    if (!File.Exists(p)) continue;
                    // The pattern looks for "orbit-language" or "language", then one or more
                    // non-word characters such as quotes, a colon or spaces, then a supported code
                    // that ends at a word boundary. For example, {"orbit-language": "de"} reaches
                    // "de" through the characters ": " and the boundary before the closing quote,
                    // so group 1 is "de". With "english" the boundary fails after "en", so no code
                    // is taken. The match is case-sensitive and not tied to a JSON key, so the
                    // first such text anywhere in the file decides.
                    var m = Regex.Match(File.ReadAllText(p),
                        "(?:orbit-language|language)\\W+(nl|en|fr|de|zh|ja)\\b");
                    // Group 1 holds only the two-letter code, not the key or punctuation around
                    // it.
                    if (m.Success) return m.Groups[1].Value;
                }
                catch { }
            }
            // With no file, no match or only read errors, the default is English rather than
            // Dutch, even though Dutch is the source text.
            return "en";
        }

        /// <summary>
        /// Remember the choice in installer-language.json.
        /// </summary>
        public static void SaveChoice()
        {
            // Any failure, such as a read-only or inaccessible folder, is swallowed. The choice is
            // then simply not remembered, and the next run falls back to whatever Detect finds.
            try
            {
                // CreateDirectory does nothing if the folder already exists. It is needed on a
                // machine where the app has never run, because WriteAllText would fail if the
                // Orbit folder were missing.
                Directory.CreateDirectory(DataDirectory);
                // The whole file is replaced with a single object, for example {"language":"fr"}.
                // Detect's pattern reads this back through the "language" alternative: the
                // characters ":" are non-word characters, and "fr" is followed by a quote, which
                // gives the word boundary.
                File.WriteAllText(Path.Combine(DataDirectory, "installer-language.json"),
                    "{\"language\":\"" + Language + "\"}");
            }
            catch { }
        }

        /// <summary>
        /// The argument is the lookup key and must match a Text key exactly, including case,
        /// punctuation and trailing newlines. For example, "INSTALLATIEMAP" and "Installatiemap"
        /// are separate entries. Some messages are split around a runtime value, such as the text
        /// before and after an error code, and each piece is translated on its own.
        /// </summary>
        public static string L(string dutch)
        {
            // Dutch needs no lookup, because the key is already the text to show.
            if (Language == "nl") return dutch;
            string[] tr;
            // A missing key returns the Dutch text rather than throwing. For example, with
            // Language "de" and the key "Kiezen", IndexOf gives 2 and the result is "Auswählen".
            // An unknown key such as a new Dutch string gives back that same Dutch string.
            return Text.TryGetValue(dutch, out tr) ? tr[Array.IndexOf(Order, Language)] : dutch;
        }

        /// <summary>
        /// The table uses the default string comparer, which is ordinal and case-sensitive. The
        /// collection initializer calls Add, so a duplicated Dutch key throws during type
        /// initialization and breaks the whole class. This field is initialized after Language,
        /// which is safe only because Detect never reads Text. Adding a language means extending
        /// Order and every array below in the same position.
        /// </summary>
        private static readonly Dictionary<string, string[]> Text =
            new Dictionary<string, string[]>
        {
            { "Orbit Setup kon niet starten. Je instellingen zijn niet verwijderd.\n\n",
                new[] { "Orbit Setup could not start. Your settings were not removed.\n\n", "Orbit Setup n’a pas pu démarrer. Vos paramètres n’ont pas été supprimés.\n\n", "Orbit Setup konnte nicht starten. Deine Einstellungen wurden nicht entfernt.\n\n", "Orbit 安装程序无法启动。你的设置未被删除。\n\n", "Orbit セットアップを開始できませんでした。設定は削除されていません。\n\n" } },
            { "Onbekende installatieoptie.",
                new[] { "Unknown install option.", "Option d’installation inconnue.", "Unbekannte Installationsoption.", "未知的安装选项。", "不明なインストールオプションです。" } },
            { "Automatisch installeren is alleen voor app-updates beschikbaar.",
                new[] { "Automatic install is only available for app updates.", "L’installation automatique est réservée aux mises à jour.", "Automatische Installation gibt es nur für App-Updates.", "自动安装仅适用于应用更新。", "自動インストールはアプリの更新時のみ利用できます。" } },
            { "Een snelkoppeling ontbreekt. Voer de nieuwste setup opnieuw uit om Startmenu en bureaublad te herstellen.",
                new[] { "A shortcut is missing. Run the latest setup again to restore Start menu and desktop.", "Un raccourci manque. Relancez la dernière installation pour restaurer menu Démarrer et bureau.", "Eine Verknüpfung fehlt. Führe das neueste Setup erneut aus, um Startmenü und Desktop wiederherzustellen.", "缺少快捷方式。请重新运行最新安装程序以恢复开始菜单和桌面快捷方式。", "ショートカットがありません。最新のセットアップを再実行してスタートメニューとデスクトップを復元してください。" } },
            { "Een snelkoppeling verwijst naar een verkeerde installatie. Voer de nieuwste setup opnieuw uit.",
                new[] { "A shortcut points to the wrong installation. Run the latest setup again.", "Un raccourci pointe vers une mauvaise installation. Relancez la dernière installation.", "Eine Verknüpfung zeigt auf eine falsche Installation. Führe das neueste Setup erneut aus.", "快捷方式指向了错误的安装。请重新运行最新安装程序。", "ショートカットが別のインストールを指しています。最新のセットアップを再実行してください。" } },
            { "Kies een lokale installatiemap met maximaal 180 tekens.",
                new[] { "Choose a local install folder of at most 180 characters.", "Choisissez un dossier local de 180 caractères maximum.", "Wähle einen lokalen Installationsordner mit höchstens 180 Zeichen.", "请选择不超过 180 个字符的本地安装文件夹。", "180 文字以内のローカルのインストール先を選んでください。" } },
            { "Deze map bevat systeem- of gebruikersgegevens. Kies een aparte Orbit-installatiemap.",
                new[] { "This folder contains system or user data. Choose a separate Orbit install folder.", "Ce dossier contient des données système ou utilisateur. Choisissez un dossier dédié à Orbit.", "Dieser Ordner enthält System- oder Benutzerdaten. Wähle einen eigenen Orbit-Ordner.", "此文件夹包含系统或用户数据。请选择单独的 Orbit 安装文件夹。", "このフォルダーにはシステムやユーザーのデータがあります。Orbit 専用のフォルダーを選んでください。" } },
            { "Deze map is niet leeg. Kies een lege map of je bestaande Orbit-installatie.",
                new[] { "This folder isn’t empty. Choose an empty folder or your existing Orbit installation.", "Ce dossier n’est pas vide. Choisissez un dossier vide ou votre installation Orbit.", "Dieser Ordner ist nicht leer. Wähle einen leeren Ordner oder deine bestehende Orbit-Installation.", "此文件夹不为空。请选择空文件夹或现有的 Orbit 安装。", "このフォルダーは空ではありません。空のフォルダーか既存の Orbit インストール先を選んでください。" } },
            { "Kies een gewone map zonder omleiding.",
                new[] { "Choose a regular folder without redirection.", "Choisissez un dossier normal sans redirection.", "Wähle einen normalen Ordner ohne Umleitung.", "请选择没有重定向的普通文件夹。", "リダイレクトのない通常のフォルダーを選んでください。" } },
            { "De installatiecontrole is mislukt. Voer de nieuwste setup opnieuw uit; je instellingen blijven bewaard.",
                new[] { "The installation check failed. Run the latest setup again; your settings are kept.", "La vérification de l’installation a échoué. Relancez la dernière installation ; vos paramètres sont conservés.", "Die Installationsprüfung ist fehlgeschlagen. Führe das neueste Setup erneut aus; deine Einstellungen bleiben erhalten.", "安装检查失败。请重新运行最新安装程序，你的设置会保留。", "インストールの確認に失敗しました。最新のセットアップを再実行してください。設定は保持されます。" } },
            { "Orbit heeft 64-bits Windows nodig.",
                new[] { "Orbit requires 64-bit Windows.", "Orbit nécessite Windows 64 bits.", "Orbit benötigt 64-Bit-Windows.", "Orbit 需要 64 位 Windows。", "Orbit には 64 ビット版 Windows が必要です。" } },
            { "Er is onvoldoende vrije schijfruimte. Maak ruimte vrij en probeer opnieuw.",
                new[] { "Not enough free disk space. Free up space and try again.", "Espace disque insuffisant. Libérez de l’espace et réessayez.", "Nicht genügend freier Speicherplatz. Schaffe Platz und versuche es erneut.", "磁盘空间不足。请释放空间后重试。", "ディスクの空き容量が不足しています。空きを作って再試行してください。" } },
            { "Installatiebestanden voorbereiden…",
                new[] { "Preparing installation files…", "Préparation des fichiers d’installation…", "Installationsdateien werden vorbereitet…", "正在准备安装文件…", "インストールファイルを準備中…" } },
            { "Installatiebestanden ontbreken. Download de nieuwste setup opnieuw.",
                new[] { "Installation files are missing. Download the latest setup again.", "Fichiers d’installation manquants. Téléchargez à nouveau la dernière version.", "Installationsdateien fehlen. Lade das neueste Setup erneut herunter.", "缺少安装文件。请重新下载最新安装程序。", "インストールファイルがありません。最新のセットアップを再ダウンロードしてください。" } },
            { "De setup is beschadigd. Download de nieuwste versie opnieuw.",
                new[] { "The setup is damaged. Download the latest version again.", "L’installateur est endommagé. Téléchargez à nouveau la dernière version.", "Das Setup ist beschädigt. Lade die neueste Version erneut herunter.", "安装程序已损坏。请重新下载最新版本。", "セットアップが破損しています。最新版を再ダウンロードしてください。" } },
            { "Wachten totdat Orbit veilig is afgesloten…",
                new[] { "Waiting for Orbit to close safely…", "Attente de la fermeture sécurisée d’Orbit…", "Warte, bis Orbit sicher geschlossen ist…", "等待 Orbit 安全关闭…", "Orbit が安全に終了するのを待っています…" } },
            { "Sluit Orbit eerst op de normale manier en klik daarna op Opnieuw proberen. Je instellingen blijven bewaard.",
                new[] { "Close Orbit normally first, then click Try again. Your settings are kept.", "Fermez d’abord Orbit normalement, puis cliquez sur Réessayer. Vos paramètres sont conservés.", "Schließe Orbit zuerst normal und klicke dann auf Erneut versuchen. Deine Einstellungen bleiben erhalten.", "请先正常关闭 Orbit，然后点击“重试”。你的设置会保留。", "まず Orbit を通常どおり終了し、「再試行」をクリックしてください。設定は保持されます。" } },
            { "Orbit installeren · je instellingen blijven bewaard…",
                new[] { "Installing Orbit · your settings are kept…", "Installation d’Orbit · vos paramètres sont conservés…", "Orbit wird installiert · deine Einstellungen bleiben erhalten…", "正在安装 Orbit · 你的设置会保留…", "Orbit をインストール中・設定は保持されます…" } },
            { "Installeren is gestopt (code ",
                new[] { "Installation stopped (code ", "L’installation s’est arrêtée (code ", "Installation abgebrochen (Code ", "安装已停止（代码 ", "インストールが停止しました（コード " } },
            { "). Sluit Orbit op de normale manier en probeer opnieuw. Je gegevens blijven behouden.",
                new[] { "). Close Orbit normally and try again. Your data is kept.", "). Fermez Orbit normalement et réessayez. Vos données sont conservées.", "). Schließe Orbit normal und versuche es erneut. Deine Daten bleiben erhalten.", "）。请正常关闭 Orbit 后重试。你的数据会保留。", "）。Orbit を通常どおり終了して再試行してください。データは保持されます。" } },
            { "Installatie, uninstaller en snelkoppelingen controleren…",
                new[] { "Checking installation, uninstaller and shortcuts…", "Vérification de l’installation, du désinstallateur et des raccourcis…", "Installation, Deinstallation und Verknüpfungen werden geprüft…", "正在检查安装、卸载程序和快捷方式…", "インストール・アンインストーラー・ショートカットを確認中…" } },
            { "Snelkoppelingen gereed. Orbit wordt geopend…",
                new[] { "Shortcuts ready. Opening Orbit…", "Raccourcis prêts. Ouverture d’Orbit…", "Verknüpfungen bereit. Orbit wird geöffnet…", "快捷方式已就绪，正在打开 Orbit…", "ショートカットの準備ができました。Orbit を開いています…" } },
            { "Omschakelen",
                new[] { "Toggle", "Basculer", "Umschalten", "切换", "切り替え" } },
            { "Installatiemap",
                new[] { "Install folder", "Dossier d’installation", "Installationsordner", "安装文件夹", "インストール先" } },
            { "Maak ruimte voor\njouw volgende bot.",
                new[] { "Make room for\nyour next bot.", "Faites de la place\npour votre prochain bot.", "Mach Platz für\ndeinen nächsten Bot.", "为你的下一个\n机器人腾出空间。", "次のボットの\n準備をしよう。" } },
            { "Installeer Orbit en bouw je bot op jouw manier.",
                new[] { "Install Orbit and build your bot your way.", "Installez Orbit et créez votre bot à votre façon.", "Installiere Orbit und bau deinen Bot auf deine Art.", "安装 Orbit，按你的方式打造机器人。", "Orbit をインストールして、自分らしいボットを作りましょう。" } },
            { "INSTALLATIEMAP",
                new[] { "INSTALL FOLDER", "DOSSIER D’INSTALLATION", "INSTALLATIONSORDNER", "安装文件夹", "インストール先" } },
            { "Kiezen",
                new[] { "Browse", "Parcourir", "Auswählen", "浏览", "参照" } },
            { "Kies een lege map of je bestaande Orbit-installatie",
                new[] { "Choose an empty folder or your existing Orbit installation", "Choisissez un dossier vide ou votre installation Orbit", "Wähle einen leeren Ordner oder deine bestehende Orbit-Installation", "选择空文件夹或现有的 Orbit 安装", "空のフォルダーか既存の Orbit インストール先を選択" } },
            { "Alleen voor jou · bestaande instellingen blijven behouden",
                new[] { "Just for you · existing settings are kept", "Pour vous seul · paramètres existants conservés", "Nur für dich · bestehende Einstellungen bleiben", "仅为你安装 · 现有设置会保留", "あなた専用・既存の設定は保持されます" } },
            { "Previewvoorwaarden lezen",
                new[] { "Read preview terms", "Lire les conditions", "Vorschaubedingungen lesen", "阅读预览条款", "プレビュー規約を読む" } },
            { "Ik ga akkoord met de previewvoorwaarden.",
                new[] { "I accept the preview terms.", "J’accepte les conditions de l’aperçu.", "Ich stimme den Vorschaubedingungen zu.", "我同意预览条款。", "プレビュー規約に同意します。" } },
            { "Orbit na installatie openen",
                new[] { "Open Orbit after installation", "Ouvrir Orbit après l’installation", "Orbit nach der Installation öffnen", "安装后打开 Orbit", "インストール後に Orbit を開く" } },
            { "Orbit installeren  →",
                new[] { "Install Orbit  →", "Installer Orbit  →", "Orbit installieren  →", "安装 Orbit  →", "Orbit をインストール  →" } },
            { "Installer sluiten",
                new[] { "Close installer", "Fermer l’installateur", "Installer schließen", "关闭安装程序", "インストーラーを閉じる" } },
            { "Installer minimaliseren",
                new[] { "Minimise installer", "Réduire l’installateur", "Installer minimieren", "最小化安装程序", "インストーラーを最小化" } },
            { "VERSIE ",
                new[] { "VERSION ", "VERSION ", "VERSION ", "版本 ", "バージョン " } },
            { "Jouw bot.\nJouw regels.",
                new[] { "Your bot.\nYour rules.", "Votre bot.\nVos règles.", "Dein Bot.\nDeine Regeln.", "你的机器人，\n你的规则。", "あなたのボット。\nあなたのルール。" } },
            { "Eén plek om te bouwen,\nte beheren en te groeien.",
                new[] { "One place to build,\nmanage and grow.", "Un lieu pour créer,\ngérer et grandir.", "Ein Ort zum Bauen,\nVerwalten und Wachsen.", "一站式构建、\n管理与成长。", "作って、管理して、\n育てる場所。" } },
            { "01 / WELKOM",
                new[] { "01 / WELCOME", "01 / BIENVENUE", "01 / WILLKOMMEN", "01 / 欢迎", "01 / ようこそ" } },
            { "02 / INSTALLEREN",
                new[] { "02 / INSTALLING", "02 / INSTALLATION", "02 / INSTALLATION", "02 / 安装中", "02 / インストール" } },
            { "03 / KLAAR",
                new[] { "03 / DONE", "03 / TERMINÉ", "03 / FERTIG", "03 / 完成", "03 / 完了" } },
            { "INSTALLATIE ONDERBROKEN",
                new[] { "INSTALLATION INTERRUPTED", "INSTALLATION INTERROMPUE", "INSTALLATION UNTERBROCHEN", "安装已中断", "インストールが中断されました" } },
            { "Even installeren.\nDan ben jij aan zet.",
                new[] { "Installing now.\nThen it’s your turn.", "Installation en cours.\nEnsuite, à vous.", "Kurz installieren.\nDann bist du dran.", "正在安装，\n马上就轮到你。", "インストール中。\nこの後はあなたの番です。" } },
            { "Alles staat klaar.\nMaak er iets van.",
                new[] { "All set.\nMake something great.", "Tout est prêt.\nÀ vous de jouer.", "Alles bereit.\nMach was draus.", "一切就绪，\n开始创作吧。", "準備完了。\nさあ始めましょう。" } },
            { "Dat ging niet\nzoals gepland.",
                new[] { "That didn’t go\nas planned.", "Cela ne s’est pas\npassé comme prévu.", "Das lief nicht\nwie geplant.", "出了点\n问题。", "予定どおりに\nいきませんでした。" } },
            { "Orbit, de uninstaller en de snelkoppelingen zijn gecontroleerd.",
                new[] { "Orbit, the uninstaller and the shortcuts have been verified.", "Orbit, le désinstallateur et les raccourcis ont été vérifiés.", "Orbit, die Deinstallation und die Verknüpfungen wurden geprüft.", "已验证 Orbit、卸载程序和快捷方式。", "Orbit、アンインストーラー、ショートカットを確認しました。" } },
            { "Je instellingen zijn niet verwijderd.",
                new[] { "Your settings were not removed.", "Vos paramètres n’ont pas été supprimés.", "Deine Einstellungen wurden nicht entfernt.", "你的设置未被删除。", "設定は削除されていません。" } },
            { "Je instellingen blijven op hun eigen plek.",
                new[] { "Your settings stay in their own place.", "Vos paramètres restent à leur place.", "Deine Einstellungen bleiben an ihrem Platz.", "你的设置保持原位。", "設定はそのまま保持されます。" } },
            { "Controleer de installatiemap en vrije ruimte. Probeer opnieuw of download de nieuwste setup.",
                new[] { "Check the install folder and free space. Try again or download the latest setup.", "Vérifiez le dossier et l’espace libre. Réessayez ou téléchargez la dernière version.", "Prüfe Installationsordner und freien Speicher. Versuche es erneut oder lade das neueste Setup.", "请检查安装文件夹和剩余空间。重试或下载最新安装程序。", "インストール先と空き容量を確認し、再試行するか最新のセットアップをダウンロードしてください。" } },
            { "Je vindt Orbit in het Startmenu en op je bureaublad.",
                new[] { "You’ll find Orbit in the Start menu and on your desktop.", "Orbit se trouve dans le menu Démarrer et sur le bureau.", "Du findest Orbit im Startmenü und auf dem Desktop.", "你可以在开始菜单和桌面找到 Orbit。", "Orbit はスタートメニューとデスクトップにあります。" } },
            { "Laat dit venster open. Je hoeft niets te doen.",
                new[] { "Keep this window open. You don’t need to do anything.", "Laissez cette fenêtre ouverte. Vous n’avez rien à faire.", "Lass dieses Fenster offen. Du musst nichts tun.", "请保持此窗口打开，无需任何操作。", "このウィンドウは開いたままにしてください。操作は不要です。" } },
            { "Je kunt Orbit later verwijderen via Windows Instellingen.",
                new[] { "You can remove Orbit later via Windows Settings.", "Vous pourrez désinstaller Orbit via les Paramètres Windows.", "Du kannst Orbit später über die Windows-Einstellungen entfernen.", "之后可通过 Windows 设置卸载 Orbit。", "Orbit は後で Windows の設定から削除できます。" } },
            { "Sluiten wist je instellingen en botgegevens niet.",
                new[] { "Closing doesn’t erase your settings or bot data.", "Fermer n’efface ni vos paramètres ni les données du bot.", "Schließen löscht deine Einstellungen und Botdaten nicht.", "关闭不会清除你的设置和机器人数据。", "閉じても設定やボットのデータは消えません。" } },
            { "Orbit openen  →",
                new[] { "Open Orbit  →", "Ouvrir Orbit  →", "Orbit öffnen  →", "打开 Orbit  →", "Orbit を開く  →" } },
            { "Opnieuw proberen",
                new[] { "Try again", "Réessayer", "Erneut versuchen", "重试", "再試行" } },
            { "Orbit · Previewvoorwaarden",
                new[] { "Orbit · Preview terms", "Orbit · Conditions de l’aperçu", "Orbit · Vorschaubedingungen", "Orbit · 预览条款", "Orbit・プレビュー規約" } },
            { "PREVIEWVOORWAARDEN · preview-2026-10-22\n\nGebruik Orbit alleen met bots en servers waarvoor je toestemming hebt. Gebruik hem niet voor spam, intimidatie, ongeoorloofde toegang of andere schadelijke handelingen.\n\nDeze versie kan fouten bevatten. Maak backups en gebruik geen productiegegevens. Hosting en Discord-rechten beheer je zelf. De lokale bot stopt wanneer je Orbit afsluit.\n\nProjecten en technische logs blijven bij de geselecteerde runner. Je token wordt lokaal versleuteld opgeslagen; bij externe hosting beheer je het token als hostingsecret. Er worden geen externe gebruiksanalytics verstuurd.\n\nDit zijn voorlopige afspraken voor intern testen. Definitieve voorwaarden, privacyverklaring en uitgevergegevens zijn nodig vóór publieke distributie.\n\nDe eerste keer vraagt Orbit ook om akkoord voor het gebruik van de app.",
                new[] {
                "PREVIEW TERMS · preview-2026-10-22\n\nOnly use Orbit with bots and servers you have permission for. Do not use it for spam, harassment, unauthorised access or other harmful actions.\n\nThis version may contain bugs. Make backups and don’t use production data. You manage hosting and Discord permissions yourself. The local bot stops when you close Orbit.\n\nProjects and technical logs stay with the selected runner. Your token is stored encrypted locally; with external hosting you manage it as a hosting secret. No external usage analytics are sent.\n\nThese are provisional terms for internal testing. Final terms, a privacy statement and publisher details are required before public distribution.\n\nOn first launch Orbit also asks you to accept the terms of use.",
                "CONDITIONS DE L’APERÇU · preview-2026-10-22\n\nN’utilisez Orbit qu’avec des bots et serveurs pour lesquels vous avez l’autorisation. Pas de spam, de harcèlement, d’accès non autorisé ni d’autres actions nuisibles.\n\nCette version peut contenir des erreurs. Faites des sauvegardes et n’utilisez pas de données de production. Vous gérez l’hébergement et les permissions Discord. Le bot local s’arrête à la fermeture d’Orbit.\n\nProjets et journaux techniques restent sur le runner choisi. Votre jeton est chiffré localement ; en hébergement externe, vous le gérez comme secret. Aucune analyse d’usage externe n’est envoyée.\n\nCe sont des conditions provisoires pour les tests internes. Des conditions définitives, une politique de confidentialité et les informations de l’éditeur sont nécessaires avant toute distribution publique.\n\nAu premier lancement, Orbit vous demande aussi d’accepter les conditions d’utilisation.",
                "VORSCHAUBEDINGUNGEN · preview-2026-10-22\n\nNutze Orbit nur mit Bots und Servern, für die du die Erlaubnis hast. Nicht für Spam, Belästigung, unbefugten Zugriff oder andere schädliche Handlungen.\n\nDiese Version kann Fehler enthalten. Erstelle Backups und nutze keine Produktionsdaten. Hosting und Discord-Rechte verwaltest du selbst. Der lokale Bot stoppt, wenn du Orbit schließt.\n\nProjekte und technische Logs bleiben beim gewählten Runner. Dein Token wird lokal verschlüsselt gespeichert; bei externem Hosting verwaltest du es als Hosting-Secret. Es werden keine externen Nutzungsanalysen gesendet.\n\nDies sind vorläufige Vereinbarungen für interne Tests. Endgültige Bedingungen, Datenschutzerklärung und Herausgeberangaben sind vor einer öffentlichen Verteilung nötig.\n\nBeim ersten Start bittet Orbit außerdem um Zustimmung zur Nutzung der App.",
                "预览条款 · preview-2026-10-22\n\n仅在你有权限的机器人和服务器上使用 Orbit。不得用于垃圾信息、骚扰、未经授权的访问或其他有害行为。\n\n此版本可能存在错误。请做好备份，不要使用生产数据。托管和 Discord 权限由你自行管理。关闭 Orbit 时本地机器人会停止。\n\n项目和技术日志保留在所选运行器上。令牌在本地加密保存；使用外部托管时，你以托管密钥的方式管理令牌。不会发送任何外部使用分析。\n\n这些是内部测试的临时条款。公开发布前需要正式条款、隐私声明和发布者信息。\n\n首次启动时，Orbit 还会请你同意应用的使用条款。",
                "プレビュー規約・preview-2026-10-22\n\n許可を得たボットとサーバーでのみ Orbit を使用してください。スパム、嫌がらせ、不正アクセス、その他の有害な行為には使用しないでください。\n\nこのバージョンには不具合が含まれる場合があります。バックアップを取り、本番データは使わないでください。ホスティングと Discord 権限はご自身で管理します。Orbit を閉じるとローカルボットは停止します。\n\nプロジェクトと技術ログは選択したランナーに残ります。トークンはローカルで暗号化保存され、外部ホスティングではシークレットとして管理します。外部への利用分析は送信されません。\n\nこれは内部テスト用の暫定規約です。一般公開前に正式な規約、プライバシーポリシー、発行者情報が必要です。\n\n初回起動時にも、Orbit はアプリの利用への同意を求めます。" } },
        };
    }
}
