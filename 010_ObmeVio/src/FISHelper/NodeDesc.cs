/*
 * Holds a node record: a name, an integer id, a list of parent ids and an Occurs value. Each
 * constructor chains down to the four-argument one, which stores its arguments as given.
 */
using System;
using System.Collections.Generic;

namespace FISHelper {
    public class NodeDesc {

        public string Name { get; set; }

        public int Id { get; set; }

        public List<Int32> ParentIds { get; set; }

        public Occurs Occurs { get; set; }
        /// <summary>
        /// The default node gets an empty name, id -1 and its own new empty parent list.
        /// </summary>
        public NodeDesc() : this(string.Empty, -1, new List<Int32>()) { }
        public NodeDesc(String Name, Int32 Id, List<Int32> ParentIds) : this(Name, Id, ParentIds, new Occurs()) { }
        public NodeDesc(String Name, Int32 Id, List<Int32> ParentIds, Occurs Occurs) {
            this.Name = Name;
            this.Id = Id;
            this.ParentIds = ParentIds;
            this.Occurs = Occurs;
        }
    }
}
