/*
 * Bundles Tweet items from XamarinForms.Models with a nullable carousel timeout.
 */
using System.Collections.Generic;
using XamarinForms.Models;

namespace ZalnoRa.DataTransferObjects
{
    public class TwitterDTO
    {
        public int? TwitterCarouselTimeout { get; set; }

        public List<Tweet> Tweets { get; set; }
    }
}
