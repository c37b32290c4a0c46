namespace Model
{
    /// <summary>
    /// One entry of a list of steps: the value (Id) and the text shown for it (Name).
    /// </summary>
    public class HandleStep
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
