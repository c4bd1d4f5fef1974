/*
 * Drives the wizard through a real, shown form and real files in a temporary directory. Each test
 * gets a fresh directory, which Dispose deletes again together with the form. Start writes
 * UpdateConfiguration.xml, loads it as Main does and shows the form, so each test sets up its
 * configuration from scratch. Because UpdateConfiguration and LocalizationHelper are static and
 * shared, the tests run one after another. Controls are found by their designer names, searched
 * through the nested pages. Button states are read as an array in the order Back, Next, Start
 * Update, Cancel. Printing is driven on bitmaps in place of a printer.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpdatePackage.Tests
{
  public class WizardTests : IDisposable
  {
    /// <summary>
    /// A random name under the temp folder keeps each test's files apart; the constructor creates
    /// the folder.
    /// </summary>
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private UpdateWizardForm m_Form;

    public WizardTests()
    {
      Directory.CreateDirectory(m_Dir);
      // The static default follows the machine's UI culture; fixing it to English makes the
      // expected texts the same on every machine.
      LocalizationHelper.WizardLanguage = WizardLanguageInfo.English;
    }

    public void Dispose()
    {
      // The form is null when a test never called Start.
      if (null != m_Form) m_Form.Dispose();
      // The recursive delete also removes the files the update tests copied.
      Directory.Delete(m_Dir, true);
    }

    // Starts the wizard as Program.Main does, with the given configuration.
    private void Start(string strConfiguration)
    {
      // The fragment is wrapped in the root element whose children LoadUpdateConfiguration reads;
      // an empty fragment gives a configuration with no elements.
      File.WriteAllText(Path.Combine(m_Dir, "UpdateConfiguration.xml"), "<UpdateConfiguration>" + strConfiguration + "</UpdateConfiguration>");
      Program.LoadUpdateConfiguration(m_Dir);
      m_Form = new UpdateWizardForm();
      m_Form.Show();
      // Pumping messages once lets the Load event show the start page before the test looks at it.
      Application.DoEvents();
    }

    /// <summary>
    /// Searches child controls at every depth, so controls on the pages are found too; an unknown
    /// name fails with an index error rather than returning null.
    /// </summary>
    private T Find<T>(string strName) where T : Control => (T)m_Form.Controls.Find(strName, true)[0];
    private string TextOf(string strName) => Find<Control>(strName).Text;
    private void Click(string strName) => Find<Button>(strName).PerformClick();
    /// <summary>
    /// Looks only at the form's direct children; Single fails unless exactly one page of that type
    /// is there.
    /// </summary>
    private T Page<T>() => m_Form.Controls.OfType<T>().Single();
    private bool[] Buttons() => new[] { "m_btnBack", "m_btnNext", "m_btnStartUpdate", "m_btnCancel" }.Select(n => Find<Button>(n).Enabled).ToArray();
    private string PathOf(string strFile) => Path.Combine(m_Dir, strFile);

    private void Write(string strFile, string strText)
    {
      Directory.CreateDirectory(Path.GetDirectoryName(PathOf(strFile)));
      File.WriteAllText(PathOf(strFile), strText);
    }

    [Fact]
    public void StartShowsStartPageWithNextAndCancel()
    {
      Start("<UpdateDescription_en>Fixes</UpdateDescription_en>");

      Assert.True(Page<StartPageUC>().Visible);
      Assert.False(Page<UpdateProgressPageUC>().Visible);
      // On the start page only Next and Cancel are enabled.
      Assert.Equal(new[] { false, true, false, true }, Buttons());
      Assert.Equal("English", TextOf("m_cboLanguage"));
      Assert.Equal("Welcome to the software update wizard.", TextOf("m_lblWelcome"));
      Assert.Equal("Fixes", TextOf("m_txtUpdateInfo"));
      Assert.NotNull(Find<PictureBox>("m_picLogo").Image);
      // The test expects the print button to be enabled exactly when the machine has a printer
      // installed.
      Assert.Equal(PrinterSettings.InstalledPrinters.Count > 0, Find<Button>("m_btnPrint").Enabled);
    }

    [Fact]
    public void LanguageBoxSwitchesBothPagesAndBack()
    {
      Start("<UpdateDescription_de>Neu</UpdateDescription_de><UpdateDescription_en>New</UpdateDescription_en>");
      ComboBox cboLanguage = Find<ComboBox>("m_cboLanguage");

      // Index 0 is German and index 1 English. Setting the index alone triggers the change, and
      // the progress page relabels too, although it is hidden.
      cboLanguage.SelectedIndex = 0;
      Assert.Equal(WizardLanguageInfo.German, LocalizationHelper.WizardLanguage);
      Assert.Equal("Willkommen beim Update-Assistenten der Software.", TextOf("m_lblWelcome"));
      Assert.Equal("Neu", TextOf("m_txtUpdateInfo"));
      Assert.Equal("Aktuelle Datei:", TextOf("m_lblCurrentFileInProgressLabel"));

      cboLanguage.SelectedIndex = 1;
      Assert.Equal("Welcome to the software update wizard.", TextOf("m_lblWelcome"));
      Assert.Equal("New", TextOf("m_txtUpdateInfo"));
      Assert.Equal("Current file in progress:", TextOf("m_lblCurrentFileInProgressLabel"));
    }

    [Fact]
    public void NextShowsProgressPageBackReturnsCancelCloses()
    {
      // The configuration is empty, so only page texts and buttons are checked.
      Start("");

      Click("m_btnNext");
      Assert.False(Page<StartPageUC>().Visible);
      Assert.True(Page<UpdateProgressPageUC>().Visible);
      Assert.Equal("Create backup", TextOf("m_lblCreatingBackup"));
      Assert.Equal("Copy new files", TextOf("m_lblCopyingNewFiles"));
      Assert.Equal("Finalize update", TextOf("m_lblFinalizingUpdate"));
      // Before any copy, the current-file label shows a placeholder and progress stands at 0%.
      Assert.Equal("- - -", TextOf("m_lblCurrentFileInProgressValue"));
      Assert.Equal("0%", TextOf("m_lblUpdateProgressPercentage"));
      // On the progress page Back, Start Update and Cancel are on, and Next is off.
      Assert.Equal(new[] { true, false, true, true }, Buttons());

      Click("m_btnBack");
      Assert.True(Page<StartPageUC>().Visible);
      Assert.Equal(new[] { false, true, false, true }, Buttons());

      Click("m_btnCancel");
      // Cancel closes the form, and closing a shown form disposes it.
      Assert.True(m_Form.IsDisposed);
    }

    [Fact]
    public void PrintingPagesThroughALongDescription()
    {
      // Three hundred short lines are far more than one page with 900 hundredths of an inch of
      // margin height can hold.
      Start("<UpdateDescription_en>" + string.Join("\n", Enumerable.Range(1, 300).Select(i => "Line " + i)) + "</UpdateDescription_en>");
      // The private print document and print dialog are read by reflection because the start page
      // exposes neither.
      PrintDocument printDocument = (PrintDocument)typeof(StartPageUC).GetField("m_PrintDocument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page<StartPageUC>());
      // The printer chosen in the print dialog is the one the document prints on.
      Assert.Same(printDocument.PrinterSettings, ((PrintDialog)typeof(StartPageUC).GetField("m_PrintDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page<StartPageUC>())).PrinterSettings);

      // The document's own events, as PrintDocument.Print raises them, without a printer.
      Func<int> print = () =>
      {
        int pages = 0;
        PrintPageEventArgs e;
        // OnBeginPrint comes first, as PrintDocument.Print raises it. The second job must print as
        // many pages as the first, so nothing left over from one job may shorten the next.
        typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(printDocument, new object[] { new PrintEventArgs() });
        using (Bitmap bitmap = new Bitmap(850, 1100))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
          do
          {
            // The margins are 650 by 900 hundredths of an inch inside a letter page of 850 by
            // 1100. A fresh argument is made for each page, so HasMorePages is the value the
            // handler set for that page.
            e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
            typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(printDocument, new object[] { e });
            // The cap of 100 pages ends the loop if HasMorePages never turns false; the range
            // check below then fails.
            pages++;
          } while (e.HasMorePages && pages < 100);
        }
        return pages;
      };

      int firstJob = print();
      // At least two pages shows the text was split; fewer than 100 shows the loop ended by
      // itself.
      Assert.InRange(firstJob, 2, 99);
      Assert.Equal(firstJob, print());
    }

    [Fact]
    public void PrintStopsAtTheLastWholeLineThatFits()
    {
      RichTextBoxPrintCtrl rtbPrint = new RichTextBoxPrintCtrl();
      // One hundred lines joined by \n are too many for margins of 300 by 200.
      rtbPrint.Text = string.Join("\n", Enumerable.Range(1, 100).Select(i => "Line " + i));

      using (Bitmap bitmap = new Bitmap(400, 400))
      using (Graphics graphics = Graphics.FromImage(bitmap))
      {
        // Inside Print, margins of 300 by 200 hundredths of an inch become 216 by 144 points.
        int next = rtbPrint.Print(0, rtbPrint.TextLength, new PrintPageEventArgs(graphics, new Rectangle(10, 10, 300, 200), new Rectangle(0, 0, 400, 400), null));

        // The cut falls inside the text and right after a line break, so the next page starts with
        // a whole line.
        Assert.InRange(next, 1, rtbPrint.TextLength - 1);
        Assert.StartsWith("Line ", rtbPrint.Text.Substring(next));
        Assert.Equal(rtbPrint.TextLength, rtbPrint.Print(rtbPrint.TextLength - 8, rtbPrint.TextLength, new PrintPageEventArgs(graphics, new Rectangle(10, 10, 300, 200), new Rectangle(0, 0, 400, 400), null)));
      }
    }

    [Fact]
    public void PercentageIsTruncatedAndValuesOutsideTheRangeAreIgnored()
    {
      UpdateProgressPageUC page = new UpdateProgressPageUC();
      page.m_pbarUpdateProgress.Maximum = 120;

      // 37 of 120 is 30.8%, and the test expects the percentage truncated to 30%.
      page.m_pbarUpdateProgress.Value = 37;
      Assert.Equal("30%", page.m_lblUpdateProgressPercentage.Text);

      // The test expects values above Maximum or below zero to leave both the value and the label
      // unchanged.
      page.m_pbarUpdateProgress.Value = 121;
      page.m_pbarUpdateProgress.Value = -1;
      Assert.Equal(37, page.m_pbarUpdateProgress.Value);
      Assert.Equal("30%", page.m_lblUpdateProgressPercentage.Text);

      page.m_pbarUpdateProgress.Maximum = 200;
      Assert.Equal(37, page.m_pbarUpdateProgress.Value);
      // Raising Maximum keeps the value; lowering it below the value is expected to pull the value
      // down to 10.
      page.m_pbarUpdateProgress.Maximum = 10;
      Assert.Equal(10, page.m_pbarUpdateProgress.Value);
    }

    [Fact]
    public void ConfigurationLoadsEveryFieldAndFailsOnMissingOrBrokenFile()
    {
      // The XML comment is skipped because only child elements are read; the two install-directory
      // entries keep their order.
      File.WriteAllText(PathOf("UpdateConfiguration.xml"),
        "<UpdateConfiguration><!-- c --><CreateBackup>false</CreateBackup><BackupDirectory>/b</BackupDirectory>" +
        "<UpdateDescription_de>De</UpdateDescription_de><UpdateDescription_en>En</UpdateDescription_en>" +
        "<FileToBackupFromNcInstallDir>/i/1</FileToBackupFromNcInstallDir><FileToBackupFromNcInstallDir>/i/2</FileToBackupFromNcInstallDir>" +
        "<FileToBackupFromNcConfigDir>/c/1</FileToBackupFromNcConfigDir><UpdateItem Source=\"s\" Target=\"/t\" /></UpdateConfiguration>");

      Program.LoadUpdateConfiguration(m_Dir);
      // Loading twice must not double the lists, because each load clears them first.
      Program.LoadUpdateConfiguration(m_Dir);

      Assert.Equal(m_Dir, UpdateConfiguration.UpdateDirectory);
      Assert.False(UpdateConfiguration.CreateBackup);
      Assert.Equal("/b", UpdateConfiguration.BackupDirectory);
      Assert.Equal("De", UpdateConfiguration.UpdateDescription_de);
      Assert.Equal("En", UpdateConfiguration.UpdateDescription_en);
      Assert.Equal(new object[] { "/i/1", "/i/2" }, UpdateConfiguration.alFilesToBackupFromNcInstallDir.ToArray());
      Assert.Equal(new object[] { "/c/1" }, UpdateConfiguration.alFilesToBackupFromNcConfigDir.ToArray());
      Assert.Equal(new object[] { new System.Collections.DictionaryEntry("s", "/t") }, UpdateConfiguration.alUpdateItems.ToArray());

      // An unclosed root is not well-formed XML, so the load throws XmlException.
      File.WriteAllText(PathOf("UpdateConfiguration.xml"), "<UpdateConfiguration>");
      Assert.Throws<XmlException>(() => Program.LoadUpdateConfiguration(m_Dir));
      File.Delete(PathOf("UpdateConfiguration.xml"));
      // A missing file surfaces as FileNotFoundException; Main would show its message and not
      // start the wizard.
      Assert.Throws<FileNotFoundException>(() => Program.LoadUpdateConfiguration(m_Dir));
    }

    [Fact]
    public void StartUpdateBacksUpCopiesAndFinishes()
    {
      Write("install/a.dll", "old a");
      Write("config/c.cfg", "old c");
      Write("new/a.dll", "new a");
      Write("new/b.dll", "new b");
      // There is no CreateBackup element, and the test still expects the backup to run. The second
      // target's sub folder does not exist yet, so the copy creates it.
      Start("<BackupDirectory>" + PathOf("backup") + "</BackupDirectory>" +
            "<FileToBackupFromNcInstallDir>" + PathOf("install/a.dll") + "</FileToBackupFromNcInstallDir>" +
            "<FileToBackupFromNcConfigDir>" + PathOf("config/c.cfg") + "</FileToBackupFromNcConfigDir>" +
            "<UpdateItem Source=\"new/a.dll\" Target=\"" + PathOf("install/a.dll") + "\" />" +
            "<UpdateItem Source=\"new/b.dll\" Target=\"" + PathOf("install/sub/b.dll") + "\" />");
      Click("m_btnNext");
      UpdateProgressPageUC page = Page<UpdateProgressPageUC>();
      PictureBox[] steps = { page.m_picCreatingBackup, page.m_picCopyingNewFiles, page.m_picFinalizingUpdate };
      // The step images before the run are kept, to check that each one gets replaced.
      Image[] before = steps.Select(p => p.Image).ToArray();

      Click("m_btnStartUpdate");

      Assert.Equal("old a", File.ReadAllText(PathOf("backup/a.dll")));
      Assert.Equal("old c", File.ReadAllText(PathOf("backup/c.cfg")));
      Assert.Equal("new a", File.ReadAllText(PathOf("install/a.dll")));
      Assert.Equal("new b", File.ReadAllText(PathOf("install/sub/b.dll")));
      Assert.All(Enumerable.Range(0, 3), i => Assert.NotSame(before[i], steps[i].Image));
      // Two backups, plus two update items, plus one finalizing step give 5.
      Assert.Equal(5, page.m_pbarUpdateProgress.Maximum);
      Assert.Equal("100%", TextOf("m_lblUpdateProgressPercentage"));
      Assert.False(Find<Label>("m_lblUpdatingTheSoftware").Visible);
      // After the run only Cancel is enabled.
      Assert.Equal(new[] { false, false, false, true }, Buttons());
    }

    [Fact]
    public void WithoutBackupTheProgressPageSaysSoAndNothingIsBackedUp()
    {
      Write("install/a.dll", "old a");
      // CreateBackup is false while a file is still listed for backup, so the page says no backup
      // will be made.
      Start("<CreateBackup>false</CreateBackup><BackupDirectory>" + PathOf("backup") + "</BackupDirectory>" +
            "<FileToBackupFromNcInstallDir>" + PathOf("install/a.dll") + "</FileToBackupFromNcInstallDir>");
      Click("m_btnNext");
      Assert.Equal("Don't create backup", TextOf("m_lblCreatingBackup"));

      Assert.Null(m_Form.RunUpdate());
      // The backup folder is never created, so no file was copied there.
      Assert.False(Directory.Exists(PathOf("backup")));
    }

    [Fact]
    public void FailedCopyStopsTheRunAtThatFile()
    {
      Write("new/a.dll", "new a");
      Write("new/c.dll", "new c");
      // The second source does not exist, so the run stops there.
      Start("<UpdateItem Source=\"new/a.dll\" Target=\"" + PathOf("t/a.dll") + "\" />" +
            "<UpdateItem Source=\"new/missing.dll\" Target=\"" + PathOf("t/b.dll") + "\" />" +
            "<UpdateItem Source=\"new/c.dll\" Target=\"" + PathOf("t/c.dll") + "\" />");
      Click("m_btnNext");

      Exception exU = m_Form.RunUpdate();

      Assert.IsType<FileNotFoundException>(exU);
      // The label still names the missing source, because it was set before the copy failed.
      Assert.Equal(PathOf("new/missing.dll"), TextOf("m_lblCurrentFileInProgressValue"));
      Assert.True(File.Exists(PathOf("t/a.dll")));
      // The first file stays copied, and the third is never reached.
      Assert.False(File.Exists(PathOf("t/c.dll")));
      Assert.Equal(new[] { false, false, false, true }, Buttons());
    }
  }
}
