/*
 * Keeps keys in a circular doubly linked list sorted by the caller's less-or-equal delegate,
 * around a sentinel head whose null key ends every scan.
 */
namespace LibTessDotNet
{
    public class Dict<TValue> where TValue : class 
    {
        public delegate bool LessOrEqual(TValue lhs, TValue rhs);

        public class Node
        {
            internal TValue _key;
            internal Node _prev;
            internal Node _next;

            public TValue Key { get { return this._key; } }
            public Node Prev { get { return this._prev; } }
            public Node Next { get { return this._next; } }
        }

        private LessOrEqual _leq;
        private Node _head;

        public Dict(LessOrEqual leq)
        {
            this._leq = leq;

            this._head = new Node() { _key = null };
            this._head._prev = this._head;
            this._head._next = this._head;
        }

        public Node Insert(TValue key)
        {
            return this.InsertBefore(this._head, key);
        }

        /// <summary>
        /// Walks backward from node to the first key that is less-or-equal to the new key, or to
        /// the sentinel, and links the new node after it; starting from the head, equal keys land
        /// after existing ones.
        /// </summary>
        public Node InsertBefore(Node node, TValue key)
        {
            do
            {
                node = node._prev;
            } while (node._key != null && !this._leq(node._key, key));

            Node newNode = new Node() { _key = key };
            newNode._next = node._next;
            node._next._prev = newNode;
            newNode._prev = node;
            node._next = newNode;
            return newNode;
        }

        /// <summary>
        /// Returns the first node whose key is at least the given key, or the sentinel, with a null
        /// Key, if there is none.
        /// </summary>
        public Node Find(TValue key)
        {
            var node = this._head;
            do
            {
                node = node._next;
            } while (node._key != null && !this._leq(key, node._key));

            return node;
        }

        /// <summary>
        /// Returns the sentinel, whose Key is null, when the list is empty.
        /// </summary>
        public Node Min()
        {
            return this._head._next;
        }

        public void Remove(Node node)
        {
            node._next._prev = node._prev;
            node._prev._next = node._next;
        }
    }
}
