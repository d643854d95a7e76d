namespace Common.Models
{
    /// <summary>
    /// Data is set on success; Message holds the error text otherwise.
    /// </summary>
    public class ResponseModel<T>
    {
        public T Data { get; set; }

        public string Message { get; set; }
    }
}
