namespace Business.Services.Service
{
    /// <summary>
    /// The main application's model, handed to the settings loader.
    /// </summary>
    public interface IApplicationModel
    {
    }

    /// <summary>
    /// The main application's presenter, handed to the settings loader.
    /// </summary>
    public interface IApplicationPresenter
    {
    }
}
