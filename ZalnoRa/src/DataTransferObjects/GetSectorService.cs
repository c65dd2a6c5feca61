/*
 * Handles firm sectors. GetSectorsResponse returns its sectors as a bare list, and
 * GetSectorsDTOList copies such a list into an ObservableCollection a view can bind to. The two
 * post objects carry either a search name or a device code. Each sector entry keeps CreatedOn as
 * text.
 */
namespace ZalnoRa.DataTransferObjects
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// Store the sector info of firm to get from service
    /// </summary>
    public class GetSectorsDTO
    {
        public int Id { get; set; }
        public string SectorCode { get; set; }
        public string Description { get; set; }
        public string CreatedOn { get; set; }
    }

    /// <summary>
    /// Store the sectors of firm in observablecollection
    /// </summary>
    public class GetSectorsDTOList : INotifyPropertyChanged
    {
        /// <summary>
        /// Public field behind Items. Writing to it directly skips the PropertyChanged notification
        /// that the Items setter raises.
        /// </summary>
        public ObservableCollection<GetSectorsDTO> _items;
        public ObservableCollection<GetSectorsDTO> Items
        {
            get
            {
                return _items;
            }
            // Replacing the whole collection notifies through PropertyChanged. Add or Remove on
            // the current collection only raise the collection's own CollectionChanged.
            set
            {
                _items = value;
                OnPropertyChanged(nameof(Items));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Add sector in list
        /// </summary>
        /// <param name="itemList"></param>
        public GetSectorsDTOList(List<GetSectorsDTO> itemList)
        {
            this.Items = new ObservableCollection<GetSectorsDTO>();
            foreach (GetSectorsDTO item in itemList)
            {
                this.Items.Add(item);
            }
        }
    }

    /// <summary>
    /// Store the sector response of firm from get firmSector
    /// </summary>
    public class GetSectorsResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Unlike most responses, Result here is the list itself, with no Success or Errors.
        /// </summary>
        public List<GetSectorsDTO> Result { get; set; }
    }

    public class GetSectorsPostObject
    {
        public string SearchName { get; set; }
    }

    public class GetUserSectorsPostObject
    {
        public string DeviceCode { get; set; }
    }
}
