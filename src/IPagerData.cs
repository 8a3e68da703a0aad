/*
 * Supplies the 1-based current page, total item count and page size.
 */
namespace Share.Bonnet.Pager
{
    public interface IPagerData
    {
        int Current { get; }
        int Total { get; }
        int PerPage { get; }
    }
}
