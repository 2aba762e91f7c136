/*
 * Holds the result of a prompt. The status starts as None, Cancel sets it to Cancel, and Finish
 * stores a value and sets OK.
 */
namespace Cherry
{
    using Autumn;
    using Bamboo;
    using System.Runtime.CompilerServices;

    public class Operating
    {
        private PromptStatus promptStatus = Cherry.PromptStatus.None;
        private object value;

        public virtual void Cancel()
        {
            this.promptStatus = Cherry.PromptStatus.Cancel;
        }

        public virtual void Finish(object v)
        {
            this.value = v;
            this.promptStatus = Cherry.PromptStatus.OK;
        }

        /// <summary>
        /// Casts whatever Finish stored without a check, so a mismatched T throws
        /// InvalidCastException.
        /// </summary>
        public T Value<T>()
        {
            return (T)this.value;
        }

        public PromptStatus PromptStatus
        {
            get
            {
                return this.promptStatus;
            }
        }
    }
}
