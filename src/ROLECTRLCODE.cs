using System.Collections.Generic;

/// <summary>
/// Control codes for CodeAnimation. The creatures, snakes and bites share one sprite sheet: role
/// type t has four sprites from (t - 1) * 4 on (standing, hit, straining, pulled out), then 48
/// bombBurning, 49 moleScratch, 50 and 51 snake, 52 goldenSad, 53 goldenHeal, 59 eyeDown,
/// 81 eyeSmile, 98 emptyHole.
/// </summary>
public class ROLECTRLCODE {

  private const int L = CodeAnimation.LABEL;
  private const int S = CodeAnimation.SPRITE;
  private const int M = CodeAnimation.MOVE;
  private const int G = CodeAnimation.SIGNAL;
  private const int J = CodeAnimation.JUMP;
  private const int H = CodeAnimation.HIDE;
  private const int E = CodeAnimation.END;

  // Player sprites: 0 hand, 1 tap, 2 bitten, 3 hurt, 4 glove, 5 glove bitten, 6 glove hurt.
  public static int[] m_playerCodes = new int[] {
    L,0, S,0,0, M,0,6,4, H, E,          // swipe
    L,1, S,1,5, H, E,                   // tap
    L,2, S,2,0, E,                      // bitten
    L,3, S,3,0, E,                      // pull hurt
    L,5, S,4,0, M,0,6,4, H, E,          // swipe with the glove
    L,6, S,5,0, E,                      // bitten with the glove
    L,7, S,6,0, E,                      // pull hurt with the glove
  };

  public static int[] m_plus10Codes = new int[] {
    L,0, S,0,0, M,0,2,15, S,1,5, H, E,
  };

  // Menu sprites: 0 shown, 1 pressed. The second item ends its intro last.
  public static int[] m_menuTitleCodes = new int[] {
    L,0, S,0,0, E,
  };

  public static int[] m_menuItem01Codes = new int[] {
    L,0, S,0,8, E,
    L,1, S,1,3, S,0,3, S,1,3, S,0,0, E,
  };

  public static int[] m_menuItem02Codes = new int[] {
    L,0, S,0,12, E,
    L,1, S,1,3, S,0,3, S,1,3, S,0,0, E,
  };

  public static int[] m_moleBiteCodes = new int[] {
    L,0, S,59,4, S,29,4, J,0,           // biting
    L,1, S,31,0, E,                     // lets go
  };

  public static int[] m_snakeBiteCodes = new int[] {
    L,0, S,59,4, S,50,4, J,0,
    L,1, S,51,0, E,
  };

  public static int[] m_goldernDaikonCodes = new int[] {
    L,0, S,81,10, S,32,10, J,0,         // appears
    L,6, S,52,40, E,                    // sad
    L,7, S,53,5, S,81,5, J,7,           // heals
  };

  public static int[] m_snakeCodes = new int[] {
    L,0, S,50,0, M,2,0,6, S,51,0, M,2,0,6, J,0,
  };

  // Ready, then go.
  public static int[] m_readyGoCodes = new int[] {
    L,0, S,0,33, S,1,20, E,
  };

  // Celebration, then the blast with its stages as signals 1 to 4.
  public static int[] m_triangleCodes = new int[] {
    L,0, S,0,3, S,1,3, J,0,
    L,1, S,2,5, G,1, S,3,5, G,2, S,4,10, G,3, S,5,10, G,4, H, E,
  };

  /// <summary>
  /// A hole's codes for each role type: 0 rises out of the hole, 1 hit, 2 after the hit, 3 tap,
  /// 4 swipe, 5 pulled out, 6 burning or scratching, 7 goes back into the hole.
  /// </summary>
  public static int[][] m_roleCodes = new int[][] {
    null,
    RoleCodes(1), RoleCodes(2), RoleCodes(3), RoleCodes(4), RoleCodes(5), RoleCodes(6),
    RoleCodes(7, L,6, S,48,3, S,24,3, J,6),
    RoleCodes(8, L,6, S,49,0, M,0,10,3, G,1, S,49,20, G,2, S,28,0, E),
    RoleCodes(9), RoleCodes(10), RoleCodes(11), RoleCodes(12),
  };

  private static int[] RoleCodes( int roleType, params int[] label6 )
  {
    int b = (roleType - 1) * 4;

    List<int> codes = new List<int> {
      L,0, S,b,0, M,0,5,7, G,1, E,
      L,1, S,b + 1,10, E,
      L,2, S,b + 1,0, E,
      L,3, S,b + 1,5, S,b,0, E,
      L,4, S,b + 2,5, S,b,0, E,
      L,5, S,b + 3,0, M,0,10,5, E,
      L,7, M,0,-5,7, H, E,
    };
    codes.AddRange(label6);
    return codes.ToArray();
  }
}
