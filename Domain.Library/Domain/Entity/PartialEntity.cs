using System.Linq.Expressions;
using System.Reflection;

namespace Domain.Entity;

/// <summary>
/// The properties of an update: only those set here are written to the row.
/// </summary>
public class PartialEntity<T> where T : class
{
    private readonly List<(PropertyInfo Property, object? Value)> _values = new();

    public PartialEntity<T> Set<TValue>(Expression<Func<T, TValue>> property, TValue value)
    {
        var member = (property.Body as MemberExpression)?.Member as PropertyInfo
            ?? throw new ArgumentException("The expression must name a property of the entity.", nameof(property));
        _values.Add((member, value));
        return this;
    }

    /// <summary>
    /// Writes the set properties onto the entity.
    /// </summary>
    public void ApplyTo(T entity)
    {
        foreach (var (property, value) in _values)
            property.SetValue(entity, value);
    }
}
