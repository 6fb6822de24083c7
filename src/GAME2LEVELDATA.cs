/// <summary>
/// Role types that game 2 deals into the holes, one table a level; as long as GAME1LEVELDATA's.
/// </summary>
public class GAME2LEVELDATA {

  public static int[] m_beginners = new int[] {
    8, 8, 8, 1, 8, 8, 8, 8, 1, 8, 8, 8, 8, 8, 1, 8, 8, 8, 8, 8,
  };

  public static int[] m_easys = new int[] {
    8, 8, 1, 8, 8, 8, 7, 8, 8, 1, 8, 8, 8, 8, 8, 7, 8, 1, 8, 8,
  };

  public static int[] m_normals = new int[] {
    8, 7, 8, 8, 1, 8, 8, 8, 7, 8, 8, 1, 8, 8, 7, 8, 8, 8, 1, 8,
  };

  public static int[] m_hards = new int[] {
    8, 7, 8, 8, 8, 7, 1, 8, 8, 7, 8, 8, 8, 7, 8, 1, 8, 8, 7, 8,
  };

  public static int[] m_nightmares = new int[] {
    8, 7, 8, 7, 8, 8, 7, 8, 1, 7, 8, 8, 7, 8, 7, 8, 8, 7, 8, 7,
  };
}
