/*
 * Delegate types for obtaining a design engine and for parameterless callbacks.
 */
namespace Evrinia.SimpleVC.Model {
    public delegate ISlnDsnEngine dlgGetVcEngine();

    public delegate void VoidEvent();
}
