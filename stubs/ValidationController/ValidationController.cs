// Stand-in for the VEOS host program: the validation controller, with one plain rule (an empty name is a failure).
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Components.ComponentFoundation.Attributes;
using torneTec.Veos.Components.ComponentFoundation.Base;
using torneTec.Veos.Components.ValidationController.Enums;
using torneTec.Veos.Components.ValidationController.Interfaces;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components
{
    public interface IValidationController
    {
        IObjectValidationResult StartValidation(IExecutableApplication application, ValidationPhasesEnum phase);
    }
}

namespace torneTec.Veos.Components.ValidationController.Enums
{
    public enum ValidationPhasesEnum { Saving, Loading, LoadingExternalApplication }

    public enum ValidationResultLevelsEnum { Success, Warning, RecoverableFailure, Failure }
}

namespace torneTec.Veos.Components.ValidationController.Interfaces
{
    public interface IValidationResult
    {
        ValidationResultLevelsEnum Level { get; }

        string Reason { get; }
    }

    public interface IObjectValidationResult
    {
        ValidationResultLevelsEnum GlobalLevel { get; }

        string ValidatedObjectUiName { get; }

        IEnumerable<IValidationResult> PropertyResults { get; }

        IEnumerable<IObjectValidationResult> ChildrenResults { get; }
    }
}

namespace torneTec.Veos.Components.ValidationController
{
    public sealed class ValidationResult : IValidationResult
    {
        public ValidationResult(ValidationResultLevelsEnum level, string reason)
        {
            Level = level;
            Reason = reason;
        }

        public ValidationResultLevelsEnum Level { get; }

        public string Reason { get; }
    }

    /// <summary>The result of one object: its own property results and those of its children.</summary>
    public sealed class ObjectValidationResult : IObjectValidationResult
    {
        public ObjectValidationResult(string uiName, IEnumerable<IValidationResult> propertyResults,
            IEnumerable<IObjectValidationResult> childrenResults)
        {
            ValidatedObjectUiName = uiName;
            PropertyResults = propertyResults.ToList();
            ChildrenResults = childrenResults.ToList();
            GlobalLevel = PropertyResults.Select(r => r.Level).Concat(ChildrenResults.Select(r => r.GlobalLevel))
                .DefaultIfEmpty(ValidationResultLevelsEnum.Success).Max();
        }

        public ValidationResultLevelsEnum GlobalLevel { get; }

        public string ValidatedObjectUiName { get; }

        public IEnumerable<IValidationResult> PropertyResults { get; }

        public IEnumerable<IObjectValidationResult> ChildrenResults { get; }
    }

    /// <summary>Validates the application, its processes and its target machines: an empty name is a failure.</summary>
    public sealed class SimpleValidationController : IValidationController
    {
        public IObjectValidationResult StartValidation(IExecutableApplication application, ValidationPhasesEnum phase) =>
            Validate(application, "Application", application.ApplicationProcesses.Cast<INamedSimulationEntity>()
                .Concat(application.TargetMachines).Select(child => Validate(child, child.GetType().Name)));

        private static IObjectValidationResult Validate(INamedSimulationEntity entity, string kind,
            IEnumerable<IObjectValidationResult> children = null)
        {
            var results = string.IsNullOrEmpty(entity.Name)
                ? new IValidationResult[] { new ValidationResult(ValidationResultLevelsEnum.Failure, kind + " " + entity.Id + " has no name.") }
                : new IValidationResult[0];
            return new ObjectValidationResult(string.IsNullOrEmpty(entity.Name) ? kind + " " + entity.Id : entity.Name, results,
                children ?? Enumerable.Empty<IObjectValidationResult>());
        }
    }

    [MultiPortProvider(typeof(IValidationController))]
    public sealed class ValidationControllerComponent : ComponentBase
    {
        protected override void CreateParts() => CreateIncludedComponentPart<SimpleValidationController>();

        protected override void ConnectRequiredInternal()
        {
        }
    }
}
