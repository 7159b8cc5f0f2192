// Stand-in for the VEOS host program: the artifact kinds that VariableDescriptionsHandler.GetVariableDescriptions takes (and ignores).
namespace torneTec.Veos.Components.PersistenceArtifacts
{
    public enum DataArtifactStates { Existing }

    public enum ArtifactCategory { VariableDescription }
}
