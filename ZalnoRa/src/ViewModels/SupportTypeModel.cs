/*
 * Plain id and name pair with no behavior of its own.
 */
namespace ZalnoRa.ViewModels
{
    public class SupportTypeModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
