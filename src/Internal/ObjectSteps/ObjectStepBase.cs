/*
 * Base for steps that operate on one simulation object; the constructor stores it as the read-only
 * Object that derived steps' Execute methods work on.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps
{
  //------------------------------
  // using directives
  //------------------------------

  using System;

  using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
  using torneTec.Veos.Libraries.DataModel;


  //------------------------------
  // declarations
  //------------------------------

  internal abstract class ObjectStepBase<TObjectType> : StepBase where TObjectType : ISimulationObject
  {
    protected ObjectStepBase(TObjectType obj)
    {
      this.Object = obj;
    }

    /// <summary>
    /// Set only in the constructor; a null argument is stored as is.
    /// </summary>
    public TObjectType Object { get; private set; }
  }
}
