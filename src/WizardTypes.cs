namespace UpdatePackage
{
  /// <summary>
  /// buttons of the wizard that are enabled; each value names the enabled ones
  /// </summary>
  public enum WizardButtonsInfo
  {
    NextCancel,
    BackStartUpdateCancel,
    /// <summary>
    /// only Cancel, which closes the wizard: after an update has run or failed
    /// </summary>
    Cancel
  } // WizardButtonsInfo

  /// <summary>
  /// languages the wizard shows its texts in
  /// </summary>
  public enum WizardLanguageInfo
  {
    German,
    English
  } // WizardLanguageInfo

  /// <summary>
  /// raised by the start page after the user has chosen another language
  /// </summary>
  public delegate void LanguageChagedDelegate();

  /// <summary>
  /// holds the language the wizard shows
  /// </summary>
  public static class LocalizationHelper
  {
    /// <summary>
    /// current language; German when the user interface runs in German, otherwise English
    /// </summary>
    public static WizardLanguageInfo WizardLanguage =
      ("de" == System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
        ? WizardLanguageInfo.German : WizardLanguageInfo.English;
  } // LocalizationHelper
} // UpdatePackage
