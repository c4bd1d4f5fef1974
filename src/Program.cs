using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace UpdatePackage
{
  /// <summary>
  /// starts the update wizard
  /// </summary>
  public static class Program
  {
    /// <summary>
    /// caption of message boxes and title of the wizard
    /// </summary>
    public const string MsgBoxCaption = "Software Update Wizard";

    /// <summary>
    /// main entry point
    /// </summary>
    [STAThread]
    public static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      try
      {
        LoadUpdateConfiguration(Application.StartupPath);
      } // try
      catch (Exception exC)
      {
        MessageBox.Show(exC.Message, MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      } // catch

      Application.Run(new UpdateWizardForm());
    } // Main

    /// <summary>
    /// fills UpdateConfiguration from UpdateConfiguration.xml in the directory of the update package
    /// </summary>
    /// <param name="strUpdateDirectory">directory the wizard runs from</param>
    public static void LoadUpdateConfiguration(string strUpdateDirectory)
    {
      UpdateConfiguration.UpdateDirectory = strUpdateDirectory;
      UpdateConfiguration.alFilesToBackupFromNcInstallDir.Clear();
      UpdateConfiguration.alFilesToBackupFromNcConfigDir.Clear();
      UpdateConfiguration.alUpdateItems.Clear();

      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.Load(Path.Combine(strUpdateDirectory, "UpdateConfiguration.xml"));

      foreach (XmlElement xmlElement in xmlDoc.DocumentElement.SelectNodes("*"))
      {
        // XML ends lines with \n alone; text boxes want the line ends of the system.
        string strValue = xmlElement.InnerText.Trim().Replace("\n", Environment.NewLine);
        switch (xmlElement.Name)
        {
          case "CreateBackup":
            UpdateConfiguration.CreateBackup = XmlConvert.ToBoolean(strValue);
            break;
          case "BackupDirectory":
            UpdateConfiguration.BackupDirectory = strValue;
            break;
          case "UpdateDescription_de":
            UpdateConfiguration.UpdateDescription_de = strValue;
            break;
          case "UpdateDescription_en":
            UpdateConfiguration.UpdateDescription_en = strValue;
            break;
          case "FileToBackupFromNcInstallDir":
            UpdateConfiguration.alFilesToBackupFromNcInstallDir.Add(strValue);
            break;
          case "FileToBackupFromNcConfigDir":
            UpdateConfiguration.alFilesToBackupFromNcConfigDir.Add(strValue);
            break;
          case "UpdateItem":
            UpdateConfiguration.alUpdateItems.Add(new DictionaryEntry(xmlElement.GetAttribute("Source"), xmlElement.GetAttribute("Target")));
            break;
        } // switch (xmlElement.Name)
      } // foreach
    } // LoadUpdateConfiguration
  } // Program
} // UpdatePackage
