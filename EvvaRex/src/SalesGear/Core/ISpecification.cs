using System;
namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// A condition an object of type T meets or not.
    /// </summary>
    public interface ISpecification<T>
    {
        bool IsSatisfiedBy(T obj);
    }

    /// <summary>
    /// Provides the boolean operator &, |, ! and the IsTrue & IsFause
    /// operator's to the Specification pattern.
    /// <remarks>The C# and code fanatics will not agree with me compiling all these
    /// interfaces into one, they will tell me that I am violating the "Single Responsibility Principle"
    /// but I will tell them that lumping them together makes it more easy to implement the SpecificationBase.
    /// As I have no role in the .NET team it doesn't need to worry me much. That is until
    /// the .NET team gets a better insight into the power of the Specification pattern and
    /// implements it a a language construct.</remarks>
    /// </summary>
    /// <typeparam name="T">The type of parameter expected by each operator.</typeparam>
    public abstract class Specification<T> : ISpecification<T>
    {
        /// <summary>
        /// When implemented will return true only when the specified object matches the specification.
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>A value indicating whether the Specification is met by the specified object.</returns>
        public abstract bool IsSatisfiedBy(T obj);

        #region Boolean Operators

        /// <summary>
        /// And composes lazily: neither specification runs until the result's IsSatisfiedBy is
        /// called, and the argument is evaluated only when this one is satisfied.
        /// </summary>
        public Specification<T> And(Specification<T> specification)
        {
            return new PredicateSpecification<T>(
                    t =>
                        IsSatisfiedBy(t) && specification.IsSatisfiedBy(t)
                );
        }

        /// <summary>
        /// Or skips the argument whenever this specification is already satisfied. A null argument
        /// is not rejected here; it throws only if evaluation reaches it.
        /// </summary>
        public Specification<T> Or(Specification<T> specification)
        {
            return new PredicateSpecification<T>(
                    t =>
                        (IsSatisfiedBy(t) || specification.IsSatisfiedBy(t))
                );
        }

        public Specification<T> Not()
        {
            return new PredicateSpecification<T>(
                    t =>
                        !IsSatisfiedBy(t)
                );
        }

        #endregion

        #region Operators

        /// <summary>
        /// The operators build the same lazily evaluated predicates as And, Or and Not. They
        /// capture the operand objects, so each call re-evaluates them rather than reusing earlier
        /// results.
        /// </summary>
        public static Specification<T> operator &(Specification<T> left, Specification<T> right)
        {
            return new PredicateSpecification<T>(
                t =>
                    left.IsSatisfiedBy(t) && right.IsSatisfiedBy(t)
            );
        }

        public static Specification<T> operator |(Specification<T> left, Specification<T> right)
        {
            return new PredicateSpecification<T>(
                t =>
                    (left.IsSatisfiedBy(t) || right.IsSatisfiedBy(t))
            );
        }

        public static Specification<T> operator !(Specification<T> specification)
        {
            return new PredicateSpecification<T>(
                t =>
                    !specification.IsSatisfiedBy(t)
            );
        }

        public static bool operator true(Specification<T> specification)
        {
            return false;
        }

        public static bool operator false(Specification<T> specification)
        {
            return false;
        }
        #endregion

    }

    /// <summary>
    /// A constructor use to wrap a C# delegate so that it behaves like a Specification.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PredicateSpecification<T> : Specification<T>
    {
        /// <summary>
        /// Stored as given and invoked on every IsSatisfiedBy call; a null predicate fails there
        /// with a NullReferenceException, not in the constructor.
        /// </summary>
        private readonly Func<T, bool> _predicate;

        /// <summary>
        /// Initializes a new instance and sets the predicate.
        /// </summary>
        /// <param name="predicate">The predicate.</param>
        public PredicateSpecification(Func<T, bool> predicate)
        {
            _predicate = predicate;
        }

        /// <summary>
        /// When implemented this method will return true only
        /// when the specified object matches the specification.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>
        /// True when the object matches the specification; otherwise False.
        /// </returns>
        public override bool IsSatisfiedBy(T obj)
        {
            return _predicate(obj);
        }
    }

}
