/*
 * Pairs a result of type T with an error; HasError is true exactly when Error is not null.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class ResultDTO<T>
    {
        public T Result { get; set; }
        public ErrorDTO Error { get; set; }

        public bool HasError 
        {
            get 
            {
                return Error != null;
            }
        }
    }
}
