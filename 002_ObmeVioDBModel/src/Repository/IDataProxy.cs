/*
 * Lets internal code reach an object's underlying bindable row list.
 */
using System.ComponentModel;

namespace ObmeVio.DBModel.Repository
{
    internal interface IDataProxy
    {
        IBindingList Data { get; }
    }
}
