// Stand-in for the VEOS host program: the model controller component, which provides IModelController.
using torneTec.Veos.Components.ComponentFoundation.Attributes;
using torneTec.Veos.Components.ComponentFoundation.Base;

namespace torneTec.Veos.Components.ModelController
{
    [MultiPortProvider(typeof(IModelController))]
    public sealed class ModelControllerComponent : ComponentBase
    {
        protected override void CreateParts() => CreateIncludedComponentPart<ModelControllerPart>();

        protected override void ConnectRequiredInternal()
        {
        }
    }
}
