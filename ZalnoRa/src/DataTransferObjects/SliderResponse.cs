/*
 * Wraps a slider reply: the result holds a success flag, errors, the SliderInfo entries and a
 * SliderCarouselTimeout that can be null.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class SliderResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public SliderResult Result { get; set; }
    }

    public class SliderResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public List<SliderInfo> SliderInfo { get; set; }
        public int? SliderCarouselTimeout { get; set; }
    }
}
