/*
 * Data holder with one string property, Absnece, and no behavior.
 */
namespace ZalnoRa.ViewModels
{
    public class MissingModel
    {
        public string Absnece { get; set; }
    }
}
