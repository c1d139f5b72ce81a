/*
 * Holds two exceptions. One records the intermediate repository and model view involved in a
 * failure. The other keeps a path string as its base name and rebuilds an immutable stack of
 * identifiers into a mutable path stack, stopping at the first repeat of the top element.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using AlraNex.Packager.Exceptions;
using MelteBex.WeltaTro.Contracts;

internal sealed class ModelRepositoryException : PackagerException
{
    internal IIntermediateRepository Repository { get; }
    internal IModelView ModelView { get; }

    internal ModelRepositoryException(IIntermediateRepository repository, IModelView model)
    {
        Repository = repository;
        ModelView = model;
    }

    internal ModelRepositoryException(string message, IIntermediateRepository repository, IModelView model)
        : base(message)
    {
        Repository = repository;
        ModelView = model;
    }

    internal ModelRepositoryException(string message, Exception inner, IIntermediateRepository repository, IModelView model)
        : base(message, inner)
    {
        Repository = repository;
        ModelView = model;
    }
}

internal sealed class PathStackException : NamedPackagerException
{
    internal System.Collections.Generic.Stack<Identifier> Path { get; }

    internal PathStackException(string path, ImmutableStack<Identifier> stack) : base(path)
    {
        Path = this.CreateStackPath(stack);
    }

    private System.Collections.Generic.Stack<Identifier> CreateStackPath(ImmutableStack<Identifier> ancestorStack)
    {
        var stack = new System.Collections.Generic.Stack<Identifier>();
        // Peek throws on an empty stack, so the constructor needs at least one identifier.
        var current = ancestorStack.Peek();
        stack.Push(current);
        var all = ancestorStack.ToArray();
        // ToArray lists the top first, so this walks from the entry below the top toward the bottom,
        // skipping index 0, which is the current element already pushed.
        for (var i = 1; i < all.Length; i++)
        {
            var ancestor = all[i];
            stack.Push(ancestor);
            if (ancestor == current)
            {
                // already top level element.
                // no need to go on.
                break;
            }
        }

        // Enumerating a Stack yields the top first, so reversing before copying keeps the order.
        // For a stack listed top first as C, B, A, C, X, the walk pushes C, B, A, C and stops. The
        // result again reads C, A, B, C from the top.
        return new System.Collections.Generic.Stack<Identifier>(stack.Reverse());
    }
}
