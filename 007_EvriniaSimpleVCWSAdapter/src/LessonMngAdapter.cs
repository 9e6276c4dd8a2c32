namespace Evrinia.SimpleVC.WSAdapter
{
    public class LessonMngAdapter
    {
        internal LessonMngAdapter(WSAdapterImpl thisModule)
        {
        }
    }
}
