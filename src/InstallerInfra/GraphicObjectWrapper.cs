namespace InstallerInfra
{
    /// <summary>
    /// Puts a value into a list control, which shows the given text for it.
    /// </summary>
    public class GraphicObjectWrapper<T>
    {
        private readonly string m_text;

        public GraphicObjectWrapper(T value, string text)
        {
            Value = value;
            m_text = text;
        }

        public T Value { get; }

        public override string ToString()
        {
            return m_text;
        }
    }
}
