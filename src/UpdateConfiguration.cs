using System;
using System.Collections;

namespace UpdatePackage
{
  /// <summary>
  /// just a data class to store and provoide info about update
  /// </summary>
  public static class UpdateConfiguration
  {
    /// <summary>
    /// DateTime update wizard was called -> used to compile images
    /// </summary>
    public static DateTime dtUpdateWizardWasCalled = System.DateTime.Now;
    /// <summary>
    /// if backup will be created and the directory is not empty (otherwise the existing one was filled)
    /// </summary>
    public static bool CreateBackup = true;
    /// <summary>
    /// backup directory
    /// </summary>
    public static string BackupDirectory = string.Empty;
    /// <summary>
    /// just the update date
    /// </summary>
    public static string UpdateDate = string.Empty;
    /// <summary>
    /// german description about the update
    /// </summary>
    public static string UpdateDescription_de = string.Empty;
    /// <summary>
    /// english description about the update
    /// </summary>
    public static string UpdateDescription_en = string.Empty;
    /// <summary>
    /// directory where CD (update wizard) is located
    /// </summary>
    public static string UpdateDirectory = string.Empty;
    /// <summary>
    /// version of this update
    /// </summary>
    public static string UpdateVersion = string.Empty;
    /// <summary>
    /// minimum of version nc_.exe to be able to install this update package
    /// </summary>
    public static string MinimumVersion = string.Empty;
    /// <summary>
    /// current version of NC exe file (e.g. NC.exe having a version of 6.15 means: NC_.exe: 6, NC_1: 15
    /// </summary>
    public static System.Version versionOldNcExe = null;

    /// <summary>
    /// files copied from NC installation directory to a backup directory
    /// </summary>
    public static ArrayList alFilesToBackupFromNcInstallDir = new ArrayList();

    /// <summary>
    /// files copied from NC configuration directory to a backup directory
    /// </summary>
    public static ArrayList alFilesToBackupFromNcConfigDir = new ArrayList();

    /// <summary>
    /// to store all update items to be processed
    /// </summary>
    public static ArrayList alUpdateItems = new ArrayList();

    /// <summary>
    /// to store all assemblies to be compiled on server/nc pc
    /// </summary>
    public static ArrayList alNGenItems = new ArrayList();
  } // UpdateConfiguration
} // UpdatePackage
