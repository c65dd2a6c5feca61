/*
 * Wraps a favourite update reply; FavoriteFirmResult carries only a success flag and error
 * messages, nested under the envelope's Result.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects.ZalbeLia
{
    public class FavoriteFirmResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
    }

    public class FavoriteFirmResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public FavoriteFirmResult Result { get; set; }
    }
}
