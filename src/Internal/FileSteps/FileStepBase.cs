/*
 * Base for steps that act on a simulation object together with a named file; it stores the file
 * name given at construction and returns it from ToString, so a step displays as its file name.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.FileSteps
{
  //------------------------------
  // using directives
  //------------------------------

  using torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps;
  using torneTec.Veos.Libraries.DataModel;


  //------------------------------
  // declarations
  //------------------------------

  internal abstract class FileStepBase<TObjectType> : ObjectStepBase<TObjectType> where TObjectType : ISimulationObject
  {
    protected FileStepBase(TObjectType obj, string fileName)
    : base(obj)
    {
      this.FileName = fileName;
    }

    /// <summary>
    /// Set once in the constructor; every derived step shown passes a bare file name, not a full
    /// path.
    /// </summary>
    public string FileName { get; private set; }

    public override string ToString()
    {
      return this.FileName;
    }
  }
}
