/*
 * One carousel slide: a slider entry with the title shown over its picture.
 */
using ZalnoRa.DataTransferObjects;

namespace ZalnoRa.Models
{
    public class CarouselData : SliderInfo
    {
        public string Title { get; set; }
    }
}
