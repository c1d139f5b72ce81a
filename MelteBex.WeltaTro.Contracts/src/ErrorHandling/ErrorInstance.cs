/*
 * Pairs an element identifier with the error info reported for it; both are fixed at construction.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.ErrorHandling
{
    public class ErrorInstance
    {
        private readonly Identifier _identifier;
        private readonly IErrorInfo _error;

        public Identifier Identifier => _identifier;

        public IErrorInfo Error => _error;

        public ErrorInstance(Identifier identifier, IErrorInfo error)
        {
            _identifier = identifier;
            _error = error;
        }

        // Value equality, so ModelErrors stores each identifier and error pair once.
        public override bool Equals(object obj) =>
            obj is ErrorInstance other && Equals(_identifier, other._identifier) && Equals(_error, other._error);

        /// <summary>
        /// Hashes the same two fields that Equals compares, so equal instances produce equal
        /// hashes; both HashCode.Combine and the static Equals accept null fields.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(_identifier, _error);
    }
}
