/*
 * Collection of host services offered to plugins: report generation and PDF saving, zip creation
 * and e-mail, task dialogs, ICode lookup by name, percentage and rate lookups keyed by age,
 * gender, annType and escalation rate, double-tax rates by country code, read-only release and
 * user values, reference data lookups, work item info creation and language switching. The Stage
 * through UserMode properties share their names and types with the Settings class of this
 * assembly.
 */
using System;
using System.Runtime.InteropServices;

using BranoMex.Hydra.CrossPlatform;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Windows.TaskDialog;

namespace EvvaRex.SalesGear.Interop.Main
{
  /// <summary>
  /// ComVisible(true) exposes this interface to COM even when the assembly default hides its types.
  /// </summary>
  [Guid("41202118-1B70-4c0c-BD7F-0BA304B15B3A")]
  [ComVisible(true)]
  /// <summary>
  /// Summary description for IInteropHelpers.
  /// </summary>
  public interface IInteropHelpers : IHYCrossPlatformInterface
  {
    #region MyRegion
    string GenerateReport(string xml, string reportClass, string assembly, string language);
    
    void SaveReportAsPdf (string reportData, string path);

    /// <summary>
    /// Because files is a params array, callers may list any number of paths after the zip name,
    /// including none.
    /// </summary>
    void CreateZipFile (string fileName, params string[] files);

    bool SendEMail (string fileName, string to, string cc, string subject, string body, bool showUi);

    ITaskDialog CreateTaskDialog (bool emulate);

    /// <summary>
    /// The returned ICode offers the code string, indexed element access and validation.
    /// </summary>
    ICode GetCode(string name);

    double GetThresholdPercentage(int age, string gender, string annType, double escalationRate);

    double GetSafeIncomePercentage(int age, string gender, string annType, double escalationRate);

    string GetEscalationRates(int age, string gender, string annType);

    string[] GetDoubleTaxRatesByCountryCode(string countryCode);

    string Stage { get; }
    
    string Territories { get; }

    string ApplicationName { get; }

    string Release { get; }

    string ReleaseYear { get; }

    string Version { get; }

    string BuildVersion { get; }

    int UserData2Version { get; }
    
    string ArchiveEMail { get; }

    string DataPath { get; }

    int UserMode { get; }

    int HashGuid(string guid);

    bool DontAskSaveClients { get; }

    bool AutoSubmit { get; }

    int QuestionFontSize { get; }

    /// <summary>
    /// ReferenceObjectValue takes a collection type, a code and a property name, and
    /// ReferenceObjectCode takes a value in place of the code; each comes in a non-string and a
    /// string form, each paired with an overload adding the afrikaans flag.
    /// </summary>
    object ReferenceObjectValue(string collectionType, int code, string property);
    object ReferenceObjectValue(string collectionType, int code, string property, bool afrikaans);
    
    object ReferenceObjectValue(string collectionType, string code, string property);
    object ReferenceObjectValue(string collectionType, string code, string property, bool afrikaans);

    object ReferenceObjectCode(string collectionType, object value, string property);
    object ReferenceObjectCode(string collectionType, object value, string property, bool afrikaans);
    
    object ReferenceObjectCode(string collectionType, string value, string property);
    object ReferenceObjectCode(string collectionType, string value, string property, bool afrikaans);

    /// <summary>
    /// Creates a work item info wrapper for the specified work item.
    /// </summary>
    /// <param name="workItem">The work item for which the info should be created.</param>
    /// <returns>The work item info.</returns>
    IWorkItemInfoInterop CreateInfo(EvvaRex.SalesGear.Interop.Work.IWorkItemInterop workItem);

    /// <summary>
    /// SetLanguage has a parameterless partner, RestoreLanguage, declared below.
    /// </summary>
    void SetLanguage(string language);

    void RestoreLanguage();
    #endregion
  } // IInteropHelpers
} // EvvaRex.SalesGear.Interop.Main
