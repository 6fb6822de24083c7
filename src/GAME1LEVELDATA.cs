/// <summary>
/// Role types that game 1 deals into the holes, one table a level. All tables of both games have one
/// length, since MainGame keeps one index across them.
/// </summary>
public class GAME1LEVELDATA {

  public static int[] m_beginners = new int[] {
    1, 1, 10, 1, 3, 1, 1, 10, 1, 5, 1, 1, 2, 1, 10, 1, 4, 1, 1, 10,
  };

  public static int[] m_easys = new int[] {
    1, 10, 1, 5, 1, 2, 1, 3, 10, 1, 6, 1, 1, 10, 7, 1, 2, 1, 4, 10,
  };

  public static int[] m_normals = new int[] {
    1, 10, 5, 1, 2, 7, 1, 11, 6, 1, 3, 10, 5, 1, 2, 7, 1, 4, 10, 6,
  };

  public static int[] m_hards = new int[] {
    5, 1, 7, 10, 6, 2, 5, 11, 7, 1, 6, 10, 5, 3, 7, 2, 6, 11, 4, 7,
  };

  public static int[] m_nightmares = new int[] {
    7, 5, 6, 1, 7, 11, 5, 6, 7, 2, 5, 7, 6, 10, 7, 5, 4, 6, 7, 11,
  };
}
