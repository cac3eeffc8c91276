/*
 * Has no fields or logic; constructing it has no effect.
 */
using Business.Entities;

namespace UIControls
{
  public class SimulatorTreeViewPresenter
  {
    #region constructor
    public SimulatorTreeViewPresenter()
    {
    }
    #endregion
  }
}
