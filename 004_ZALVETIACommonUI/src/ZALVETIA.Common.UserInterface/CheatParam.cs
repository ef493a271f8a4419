namespace ZALVETIA.Common.UserInterface
{
    /// <summary>
    /// A named value that the service (cheats) popup shows in one of its rows and lets the tester edit.
    /// </summary>
    public class CheatParam<T>
    {
        public string Name { get; }

        public T Data { get; set; }

        public CheatParam(T data, string name)
        {
            Data = data;
            Name = name;
        }
    }
}
