using System;
using System.Windows.Input;
using SwsCommonUI.Tools;

namespace SwsCommonUI.ViewModels
{
    /// <summary>
    /// Pages of a list of TotalCount items, MaxCountPerPage items each. Moving to another page
    /// calls back with the index of the new page; the owner then reads the items from StartIndex.
    /// </summary>
    public class PaginationViewModel : ViewModelBase
    {
        private readonly Action<int> _onPageReselected;
        private int _pageIndex;

        public int MaxCountPerPage { get; } = 50;

        public int TotalCount { get; private set; }

        public int StartIndex => _pageIndex * MaxCountPerPage;

        public int PageNumber => _pageIndex + 1;

        /// <summary>
        /// An empty list still has one (empty) page.
        /// </summary>
        public int PagesCount => Math.Max(1, (TotalCount + MaxCountPerPage - 1) / MaxCountPerPage);

        public ICommand PreviousPageCommand { get; }

        public ICommand NextPageCommand { get; }

        public PaginationViewModel(Action<int> onPageReselected)
        {
            _onPageReselected = onPageReselected;
            PreviousPageCommand = new RelayCommand(p => _pageIndex > 0, p => SelectPage(_pageIndex - 1));
            NextPageCommand = new RelayCommand(p => _pageIndex < PagesCount - 1, p => SelectPage(_pageIndex + 1));
        }

        /// <summary>
        /// Takes the new total; when the list has shrunk below the current page, the last page
        /// that remains becomes current (the owner reads it on its next read).
        /// </summary>
        public void UpdatePaginationButtons(int totalCount)
        {
            TotalCount = totalCount;
            _pageIndex = Math.Min(_pageIndex, PagesCount - 1);
            OnPropertyChanged(nameof(TotalCount));
            OnPropertyChanged(nameof(PagesCount));
            OnPropertyChanged(nameof(PageNumber));
        }

        private void SelectPage(int pageIndex)
        {
            if (pageIndex < 0 || pageIndex >= PagesCount)
                return;

            _pageIndex = pageIndex;
            OnPropertyChanged(nameof(PageNumber));
            _onPageReselected?.Invoke(_pageIndex);
        }
    }
}
