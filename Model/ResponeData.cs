namespace Model
{
    /// <summary>
    /// The answer of an API call: code 1 means success (callers set 0 only on failure), message
    /// explains a failure, data holds the result object (a row, a list, or a bool).
    /// </summary>
    public class ResponeData
    {
        public ResponeData()
        {
            code = 1;
        }

        public int code { get; set; }

        public string message { get; set; }

        public object data { get; set; }
    }
}
