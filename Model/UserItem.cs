namespace Model
{
    /// <summary>
    /// The signed-in person returned by the API log-on: a user or a welder (Type "user" or "welder").
    /// </summary>
    public class UserItem
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public string IdentityCard { get; set; }

        public string Type { get; set; }
    }
}
