/*
 * Pairs a project id with one use-position string for API transfer.
 */
namespace Model.APIItem
{
    public class UsepositionItem
    {
        public string ProjectId { get; set; }

        public string UsePosition { get; set; }
    }
}
