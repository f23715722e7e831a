namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// Why a metaproperty's value is refused; None when it is accepted.
    /// </summary>
    public enum MetapropertyValueError
    {
        None,
        EmptyAttribute,
        EmptyValue,
        NotNumeric
    }
}
