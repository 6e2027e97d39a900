namespace FISHelper {
    /// <summary>
    /// Сколько раз узел может встретиться под своим родителем (NodeDesc создаёт его без параметров)
    /// </summary>
    public class Occurs {
    }
}
