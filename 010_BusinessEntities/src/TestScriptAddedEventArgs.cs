/*
 * Event data for adding a script under a test object, carrying the requested script name and a
 * slot for the created script.
 */
using Business.Entities;


namespace Business.Entities
{
  public class TestScriptAddedEventArgs : BoolEventArgs
  {
    private TestObject _parentObject;
    private TestScript _testScript;
    private string _scriptName;


    public TestObject ParentObject
    {
      get
      { return _parentObject; }
      set
      { _parentObject = value; }
    }

    public TestScript TestScript
    {
      get
      { return _testScript; }
      set
      { _testScript = value; }
    }

    public string ScriptName
    {
      get
      { return _scriptName; }
      set
      { _scriptName = value; }
    }

    /// <summary>
    /// Only the name and the parent are set, so TestScript stays null until someone assigns it; the
    /// inherited flag starts true.
    /// </summary>
    public TestScriptAddedEventArgs(TestObject parentItem,  string scriptName)
    {
      ScriptName = scriptName;
      ParentObject = parentItem;
    }
  }
}
