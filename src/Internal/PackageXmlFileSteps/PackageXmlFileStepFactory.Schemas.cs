/*
 * Reads the Base, Ssd, Vpu and Atm schema resource strings for versions 4.3, 4.4, 4.5 and 5.0 into
 * sixteen static fields, one version per line, once when the factory's static fields are
 * initialized.
 */
using torneTec.Veos.Components.PersistenceManager.Properties;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
  /// <summary>The XSD texts each schema version is validated against.</summary>
  internal sealed partial class PackageXmlFileStepFactory
  {
    private static readonly string Base43 = Resources.Base4_3, Ssd43 = Resources.Ssd4_3, Vpu43 = Resources.Vpu4_3, Atm43 = Resources.Atm4_3;
    private static readonly string Base44 = Resources.Base4_4, Ssd44 = Resources.Ssd4_4, Vpu44 = Resources.Vpu4_4, Atm44 = Resources.Atm4_4;
    private static readonly string Base45 = Resources.Base4_5, Ssd45 = Resources.Ssd4_5, Vpu45 = Resources.Vpu4_5, Atm45 = Resources.Atm4_5;
    private static readonly string Base50 = Resources.Base5_0, Ssd50 = Resources.Ssd5_0, Vpu50 = Resources.Vpu5_0, Atm50 = Resources.Atm5_0;
  }
}
