namespace Evrinia.SimpleVC.Model {
    /// <summary>
    /// Handler type for events that pass no arguments.
    /// </summary>
    public delegate void VoidEvent();
}
