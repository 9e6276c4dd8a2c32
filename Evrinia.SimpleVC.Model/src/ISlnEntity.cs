namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// An entity that belongs to one solution.
    /// </summary>
    public interface ISlnEntity
    {
        long AutoId { get; }

        long SolutionId { get; }
    }
}
