// Stand-in for the maker's data library (IVG.Data.Repositories.PFL): the repository of the
// pray-for-leaders sign-ups.

namespace IVG.Data.Repositories.PFL;

public interface IPflRepository
{
}

public class PflRepository : IPflRepository
{
}
