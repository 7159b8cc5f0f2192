/*
 * Base for steps that write into a part of an open package, together with helpers for working with
 * parts. The step name is the last segment of the part's URI, and the part is kept so derived
 * steps can reach both it and its package. Static helpers extract a version number from text, open
 * an existing part or fail with a reported error, and get or create a part; the protected wrappers
 * apply them to the step's own package.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageFileSteps
{
  //------------------------------
  // using directives
  //------------------------------

  using System;
  using System.IO;
  using System.IO.Packaging;
  using System.Text.RegularExpressions;

  using torneTec.Veos.Components.PersistenceManager.Exceptions;
  using torneTec.Veos.Components.PersistenceManager.Internal.FileSteps;
  using torneTec.Veos.Components.PersistenceManager.Messages;
  using torneTec.Veos.Libraries.DataModel;
  using torneTec.Veos.Libraries.VeosCore.MessageHandling;


  //------------------------------
  // declarations
  //------------------------------

  internal abstract class PackageFileStepBase<TObjectType> : FileStepBase<TObjectType> where TObjectType : ISimulationObject
  {
    protected PackageFileStepBase(TObjectType obj, System.IO.Packaging.PackagePart packagePart)
    : base(obj, Path.GetFileName(packagePart.Uri.ToString()))
    {
      this.PackagePart = packagePart;
    }

    public System.IO.Packaging.PackagePart PackagePart { get; private set; }

    /// <summary>
    /// Returns the first dotted number in text with at least two parts; for "tool 2.10.3 beta" the
    /// result is "2.10.3", and when nothing matches the result is empty. A null text makes
    /// Regex.Match throw.
    /// </summary>
    public static string DetermineVersionFromText(string text)
    {
      Regex regex = new Regex(@"\d+\.\d+(\.\d+)*");
      Match match = regex.Match(text);
      return match.Value;
    }

    /// <summary>
    /// Returns only parts that already exist; a missing part is traced and raised as
    /// PersistenceManagerException instead of being left to GetPart.
    /// </summary>
    public static PackagePart OpenPackagePart(Package package, Uri fileUri)
    {
      if (package.PartExists(fileUri))
        return package.GetPart(fileUri);
      string errorMessage = string.Format("Could not open package part {0}.", fileUri);
      VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(errorMessage));
      throw new PersistenceManagerException(errorMessage);
    }

    public static PackagePart CreateNewPackagePart(Package basePackage, Uri fileUri, string contentMimeType)
    {
      // Only a write-only package is refused here; an existing part is reused as is, otherwise a
      // new one is created with fast compression and the given content type.
      if (basePackage.FileOpenAccess == FileAccess.Write)
        throw new UnauthorizedAccessException("Unable to access package.");
      PackagePart pkgPart;
      if (basePackage.PartExists(fileUri))
      {
        pkgPart = basePackage.GetPart(fileUri);
      }
      else
      {
        pkgPart = basePackage.CreatePart(fileUri, contentMimeType, CompressionOption.Fast);
      }
      return pkgPart;
    }

    /// <summary>
    /// Resolves fileUri in the same package as this step's part; CreateNewPackagePart below does
    /// the same for creating parts.
    /// </summary>
    protected PackagePart OpenPackagePart(Uri fileUri)
    {
      return PackageFileStepBase<TObjectType>.OpenPackagePart(this.PackagePart.Package, fileUri);
    }

    protected PackagePart CreateNewPackagePart(Uri fileUri, string contentMimeType)
    {
      return PackageFileStepBase<TObjectType>.CreateNewPackagePart(this.PackagePart.Package, fileUri, contentMimeType);
    }
  }
}
