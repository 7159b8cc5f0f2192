/*
 * Picks the import or export step for three kinds of model entity (executable application,
 * application process, target machine) stored as XML parts of a package. Each import overload
 * parses the part once through PreloadInfo.Read. It then compares the root namespace with the
 * schema namespace of each supported generation (43, 44, 45, 50) and wraps the object, part,
 * parsed document and that generation's schema pair in an ImportData for the matching
 * version-specific step. An unknown namespace produces a user message followed by an exception.
 * Export always builds a 5.0 step, except for read-only processes and machines, which get a legacy
 * export step.
 */
using System;
using System.IO.Packaging;
using System.Xml;

using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.FileSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.PackageFileSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.Tools;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using torneTec.Veos.Components;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
  internal sealed partial class PackageXmlFileStepFactory
  {
    /// <summary>
    /// Unlike the other two import overloads, this one returns a FileStepBase rather than an
    /// IParallelStepBase, and persistenceOptions is required here although only the 5.0 branch
    /// passes it on.
    /// </summary>
    public static FileStepBase<IExecutableApplication> CreateImportStep(IExecutableApplication obj, PackagePart packagePart, ITransaction currentTransaction, torneTec.Veos.Components.IModelController modelController, torneTec.Veos.Components.IApplicationCoreServices applicationCoreServices, IPersistenceOptions persistenceOptions)
    {
      // The XmlDocument produced while reading the namespace is the same instance handed to every
      // branch's ImportData, so the chosen step receives an already-parsed document.
      PreloadInfo preloadInfo = PreloadInfo.Read(packagePart, out XmlDocument document);
      FileStepBase<IExecutableApplication> result;

      // The branches are tried from the oldest to the newest generation, and the match uses an
      // invariant-culture, case-sensitive comparison. A namespace that differs from every schema
      // namespace, even only in letter case, therefore reaches the else branch.
      if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<IExecutableApplication, Schemas.Veos43.ExecutableApplicationSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        // The schema array always pairs the shared Base entry of a generation with the
        // type-specific entry of that same generation, with Base first; mixing generations here
        // would hand the step schemas that do not fit the document.
        var importData = new ImportData<IExecutableApplication>(obj, packagePart, document, new[]
        {
          Base43,
          Ssd43
        });

        result = new Ssd43ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<IExecutableApplication, Schemas.Veos44.ExecutableApplicationSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<IExecutableApplication>(obj, packagePart, document, new[]
        {
          Base44,
          Ssd44
        });

        result = new Ssd44ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<IExecutableApplication, Schemas.Veos45.ExecutableApplicationSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<IExecutableApplication>(obj, packagePart, document, new[]
        {
          Base45,
          Ssd45
        });

        result = new Ssd45ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<IExecutableApplication, Schemas.Veos50.ExecutableApplicationSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<IExecutableApplication>(obj, packagePart, document, new[]
        {
          Base50,
          Ssd50
        });

        // Only the 5.0 import step takes persistenceOptions; the older steps are built without it.
        result = new Ssd50ImportStep(importData, currentTransaction, modelController, applicationCoreServices, persistenceOptions);
      }
      else
      {
        // The version text is derived from the rejected namespace only for the user-facing
        // message. The message is submitted before the exception is thrown, so callers see both,
        // and no step is returned.
        var version = PackageFileStepBase<IExecutableApplication>.DetermineVersionFromText(preloadInfo.Namespace);
        VeosMessageForwarder.Default.Submit(new FileVersionNotSupportedMessage(version, Resources.XmlValidationTools_SsdXmlFileType));
        throw new PersistVersionNotSupportedException(Resources.NamespaceNotSupported, new object[] { preloadInfo.Namespace });
      }

      return result;
    }

    /// <summary>
    /// persistenceOptions defaults to null, so a caller that omits it passes null into
    /// Vpu50ImportStep; the 43 to 45 steps never receive it.
    /// </summary>
    public static IParallelStepBase CreateImportStep(IApplicationProcess obj, PackagePart packagePart, ITransaction currentTransaction, torneTec.Veos.Components.IModelController modelController, torneTec.Veos.Components.IApplicationCoreServices applicationCoreServices, IPersistenceOptions persistenceOptions = null)
    {
      PreloadInfo preloadInfo = PreloadInfo.Read(packagePart, out XmlDocument document);
      IParallelStepBase result;

      // Same dispatch as the executable-application overload, but each branch compares against the
      // ApplicationProcessSerializable namespace of its generation and pairs Base with the Vpu
      // schema entry.
      if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<IApplicationProcess, Schemas.Veos43.ApplicationProcessSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<IApplicationProcess>(obj, packagePart, document, new[]
        {
          Base43,
          Vpu43
        });

        result = new Vpu43ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<IApplicationProcess, Schemas.Veos44.ApplicationProcessSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<IApplicationProcess>(obj, packagePart, document, new[]
        {
          Base44,
          Vpu44
        });

        result = new Vpu44ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<IApplicationProcess, Schemas.Veos45.ApplicationProcessSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<IApplicationProcess>(obj, packagePart, document, new[]
        {
          Base45,
          Vpu45
        });

        result = new Vpu45ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<IApplicationProcess, Schemas.Veos50.ApplicationProcessSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<IApplicationProcess>(obj, packagePart, document, new[]
        {
          Base50,
          Vpu50
        });

        result = new Vpu50ImportStep(importData, currentTransaction, modelController, applicationCoreServices, persistenceOptions);
      }
      else
      {
        var version = PackageFileStepBase<IApplicationProcess>.DetermineVersionFromText(preloadInfo.Namespace);
        VeosMessageForwarder.Default.Submit(new FileVersionNotSupportedMessage(version, Resources.XmlValidationTools_VpuXmlFileType));
        throw new PersistVersionNotSupportedException(Resources.NamespaceNotSupported, new object[] { preloadInfo.Namespace });
      }

      return result;
    }

    /// <summary>
    /// This overload has no options parameter, so even the 5.0 machine step is constructed without
    /// persistence options.
    /// </summary>
    public static IParallelStepBase CreateImportStep(ITargetMachine obj, PackagePart packagePart, ITransaction currentTransaction, torneTec.Veos.Components.IModelController modelController, torneTec.Veos.Components.IApplicationCoreServices applicationCoreServices)
    {
      PreloadInfo preloadInfo = PreloadInfo.Read(packagePart, out XmlDocument document);
      IParallelStepBase result;

      // Each branch checks the namespace of the TargetMachineSerializable type of its generation,
      // and the schema array pairs Base with the Atm entry of the same generation.
      if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<ITargetMachine, Schemas.Veos43.TargetMachineSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<ITargetMachine>(obj, packagePart, document, new[]
        {
          Base43,
          Atm43
        });

        result = new Atm43ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<ITargetMachine, Schemas.Veos44.TargetMachineSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<ITargetMachine>(obj, packagePart, document, new[]
        {
          Base44,
          Atm44
        });

        result = new Atm44ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<ITargetMachine, Schemas.Veos45.TargetMachineSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<ITargetMachine>(obj, packagePart, document, new[]
        {
          Base45,
          Atm45
        });

        result = new Atm45ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else if (string.Equals(preloadInfo.Namespace, PackageXmlFileStepBase<ITargetMachine, Schemas.Veos50.TargetMachineSerializable>.SchemaNamespace, StringComparison.InvariantCulture))
      {
        var importData = new ImportData<ITargetMachine>(obj, packagePart, document, new[]
        {
          Base50,
          Atm50
        });

        result = new Atm50ImportStep(importData, currentTransaction, modelController, applicationCoreServices);
      }
      else
      {
        var version = PackageFileStepBase<IApplicationProcess>.DetermineVersionFromText(preloadInfo.Namespace);
        VeosMessageForwarder.Default.Submit(new FileVersionNotSupportedMessage(version, Resources.XmlValidationTools_VpuXmlFileType));
        throw new PersistVersionNotSupportedException(Resources.NamespaceNotSupported, new object[] { preloadInfo.Namespace });
      }

      return result;
    }

    /// <summary>
    /// No read-only check is made here: an executable application is always written with the 5.0
    /// export step, whatever generation it was imported from.
    /// </summary>
    public static FileStepBase<IExecutableApplication> CreateExportStep(IExecutableApplication obj, PackagePart packagePart, torneTec.Veos.Components.IApplicationCoreServices applicationCoreServices)
    {
      return new Ssd50ExportStep(obj, packagePart, applicationCoreServices);
    }

    public static FileStepBase<IApplicationProcess> CreateExportStep(IApplicationProcess obj, PackagePart packagePart, torneTec.Veos.Components.IApplicationCoreServices applicationCoreServices)
    {
      FileStepBase<IApplicationProcess> result;

      // Editable processes are serialized in the 5.0 format using the application core services.
      // Read-only processes go to LegacyVpuFileExportStep, which is given only the object and the
      // part.
      if (!obj.IsReadOnly)
      {
        result = new Vpu50ExportStep(obj, packagePart, applicationCoreServices);
      }
      else
      {
        result = new LegacyVpuFileExportStep(obj, packagePart);
      }

      return result;
    }

    public static FileStepBase<ITargetMachine> CreateExportStep(ITargetMachine obj, PackagePart packagePart, torneTec.Veos.Components.IApplicationCoreServices applicationCoreServices)
    {
      FileStepBase<ITargetMachine> result;

      // Mirrors the process case: editable machines get the 5.0 export step, and read-only
      // machines get LegacyAtmFileExportStep without core services.
      if (!obj.IsReadOnly)
      {
        result = new Atm50ExportStep(obj, packagePart, applicationCoreServices);
      }
      else
      {
        result = new LegacyAtmFileExportStep(obj, packagePart);
      }

      return result;
    }
  }
}
