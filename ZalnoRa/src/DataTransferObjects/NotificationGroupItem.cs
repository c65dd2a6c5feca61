/*
 * One notification category or group with its name and whether this device has chosen it. A
 * switch is bound to IsSelectedByUser, so it notifies.
 */
using System.Collections.ObjectModel;
using ZalnoRa.ViewModels;

namespace ZalnoRa.DataTransferObjects
{
    public class NotificationGroupItem : BaseViewModel
    {
        private bool isSelectedByUser;

        public int Id { get; set; }
        public string Name { get; set; }

        public bool IsSelectedByUser
        {
            get { return isSelectedByUser; }
            set
            {
                isSelectedByUser = value;
                OnPropertyChanged("IsSelectedByUser");
            }
        }
    }

    public class NotificationGroupResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public ObservableCollection<NotificationGroupItem> Result { get; set; }
    }
}
