/*
 * Holds the difficulty settings for a level and builds a random figure layout from them.
 * levelOptionsByLevel fills the settings from a fixed table and then calls
 * createDataFromLeveOptions. That method picks how many figures each depth gets and which figure
 * type each one is. The result is kept in three public arrays: counts per depth, a depth-by-slot
 * grid and a flat list in depth order. createDataFromLeveOptions reads only the current fields, so
 * calling it alone reuses whatever settings were last set.
 */
using UnityEngine;

public class LevelGeneratorManager : MonoBehaviour {

    
    
    //Level Seetings
    public int[] _levelFigsOrder;
    /// <summary>
    /// Row j holds depth j's figure types in its first _figurasPorDeep[j] slots. The rest stay 0,
    /// which is also a valid type, so the counts decide how many entries are real.
    /// </summary>
    public int[,] _levelDeepFigsOrder;
    /// <summary>
    /// Number of figures at each depth; their sum is the length of _levelFigsOrder.
    /// </summary>
    public int[] _figurasPorDeep;

    public float _totalGameTime;

    public int _actualLevel = 1;
    public int _levelDeep = 1;
    public int _levelMaxFigs = 5;
    public int _levelMinFigs = 1;
    /// <summary>
    /// Figure types are drawn from 0 up to this value minus one.
    /// </summary>
    public int _TotalActiveFigs = 10;
    public float _levelFigSize = 1.0f;
    /// <summary>
    /// How many types are drawn into the level's pool. When it equals _TotalActiveFigs the pool is
    /// skipped and every type can appear.
    /// </summary>
    public int _levelFigColorLimit = 10;

    /// <summary>
    /// Each case of levelOptionsByLevel sets these three in ascending order and below
    /// _totalGameTime, for example 8, 15 and 18 against 20 seconds at level 1.
    /// </summary>
    public int[] _timeTrigers = new int[3];



    void Awake()
    {

    }


    public void levelOptionsByLevel(int actualLevel)
    {
        _actualLevel = actualLevel;
        // The depth count is 1 for levels 1 to 4, 2 for 5 to 8, 3 for 9, 4 for 10 to 13 and 5 from
        // 14 on. Levels 1 to 3 add one figure to both bounds per level. When more depths arrive at
        // level 5, the per-depth minimum drops from 5 to 2.
        switch (actualLevel)
        {
            case 1:
                this._levelDeep = 1;
                this._levelMinFigs = 3;
                this._levelMaxFigs = 5;
                this._levelFigSize = 1.5f;
                this._levelFigColorLimit = 1;
                this._totalGameTime = 20.0f;

                this._timeTrigers[0] = 8;
                this._timeTrigers[1] = 15;
                this._timeTrigers[2] = 18;
                break;
            case 2:
                this._levelDeep = 1;
                this._levelMinFigs = 4;
                this._levelMaxFigs = 6;
                this._levelFigSize = 1.5f;
                this._levelFigColorLimit = 2;
                this._totalGameTime = 25.0f;

                this._timeTrigers[0] = 10;
                this._timeTrigers[1] = 18;
                this._timeTrigers[2] = 23;
                break;
            case 3:
                this._levelDeep = 1;
                this._levelMinFigs = 5;
                this._levelMaxFigs = 7;
                this._levelFigSize = 1.5f;
                this._levelFigColorLimit = 3;
                this._totalGameTime = 30.0f;

                this._timeTrigers[0] = 15;
                this._timeTrigers[1] = 25;
                this._timeTrigers[2] = 28;
                break;
            // Cases from here on leave _levelFigSize unchanged, so it keeps the value from an
            // earlier call or its initial 1.0.
            case 4:
                this._levelDeep = 1;
                this._levelMinFigs = 5;
                this._levelMaxFigs = 8;
                this._levelFigColorLimit = 5;
                this._totalGameTime = 35.0f;

                this._timeTrigers[0] = 15;
                this._timeTrigers[1] = 28;
                this._timeTrigers[2] = 33;
                break;
            case 5:
                this._levelDeep = 2;
                this._levelMinFigs = 2;
                this._levelMaxFigs = 5;
                this._levelFigColorLimit = 6;
                this._totalGameTime = 40.0f;

                this._timeTrigers[0] = 18;
                this._timeTrigers[1] = 30;
                this._timeTrigers[2] = 36;
                break;
            case 6:
                this._levelDeep = 2;
                this._levelMinFigs = 3;
                this._levelMaxFigs = 6;
                this._levelFigColorLimit = 6;
                this._totalGameTime = 40.0f;

                this._timeTrigers[0] = 22;
                this._timeTrigers[1] = 33;
                this._timeTrigers[2] = 38;
                break;
            case 7:
                this._levelDeep = 2;
                this._levelMinFigs = 4;
                this._levelMaxFigs = 7;
                this._levelFigColorLimit = 7;
                this._totalGameTime = 50.0f;

                this._timeTrigers[0] = 25;
                this._timeTrigers[1] = 35;
                this._timeTrigers[2] = 45;
                break;
            case 8:
                this._levelDeep = 2;
                this._levelMinFigs = 5;
                this._levelMaxFigs = 8;
                this._levelFigColorLimit = 7;
                this._totalGameTime = 55.0f;

                this._timeTrigers[0] = 30;
                this._timeTrigers[1] = 40;
                this._timeTrigers[2] = 50;
                break;
            case 9:
                this._levelDeep = 3;
                this._levelMinFigs = 5;
                this._levelMaxFigs = 7;
                this._levelFigColorLimit = 8;
                this._totalGameTime = 55.0f;

                this._timeTrigers[0] = 30;
                this._timeTrigers[1] = 40;
                this._timeTrigers[2] = 52;
                break;
            case 10:
                this._levelDeep = 4;
                this._levelMinFigs = 4;
                this._levelMaxFigs = 6;
                this._levelFigColorLimit = 8;
                this._totalGameTime = 55.0f;

                this._timeTrigers[0] = 30;
                this._timeTrigers[1] = 45;
                this._timeTrigers[2] = 53;
                break;
            
            case 11:
                this._levelDeep = 4;
                this._levelMinFigs = 5;
                this._levelMaxFigs = 8;
                this._levelFigColorLimit = 8;
                this._totalGameTime = 60.0f;

                this._timeTrigers[0] = 35;
                this._timeTrigers[1] = 45;
                this._timeTrigers[2] = 55;
                break;
            case 12:
                this._levelDeep = 4;
                this._levelMinFigs = 6;
                this._levelMaxFigs = 8;
                this._levelFigColorLimit = 8;
                this._totalGameTime = 65.0f;

                this._timeTrigers[0] = 30;
                this._timeTrigers[1] = 50;
                this._timeTrigers[2] = 60;
                break;
            case 13:
                this._levelDeep = 4;
                this._levelMinFigs = 7;
                this._levelMaxFigs = 8;
                this._levelFigColorLimit = 9;
                this._totalGameTime = 70.0f;

                this._timeTrigers[0] = 45;
                this._timeTrigers[1] = 60;
                this._timeTrigers[2] = 68;
                break;
            case 14:
                this._levelDeep = 5;
                this._levelMinFigs = 5;
                this._levelMaxFigs = 8;
                this._levelFigColorLimit = 10;
                this._totalGameTime = 90.0f;

                this._timeTrigers[0] = 50;
                this._timeTrigers[1] = 75;
                this._timeTrigers[2] = 85;
                break;
            case 15:
                this._levelDeep = 5;
                this._levelMinFigs = 7;
                this._levelMaxFigs = 8;
                this._levelFigColorLimit = 10;
                this._totalGameTime = 90.0f;

                this._timeTrigers[0] = 50;
                this._timeTrigers[1] = 75;
                this._timeTrigers[2] = 85;
                break;
            // Any level outside 1 to 15, including 0 or negatives, gets the level 15 settings.
            default:
                this._levelDeep = 5;
                this._levelMinFigs = 7;
                this._levelMaxFigs = 8;
                this._levelFigColorLimit = 10;
                this._totalGameTime = 90.0f;

                this._timeTrigers[0] = 50;
                this._timeTrigers[1] = 75;
                this._timeTrigers[2] = 85;
                break;
        }
        // Runs after every field is set, so the layout uses this level's values.
        createDataFromLeveOptions();
    }

    public void createDataFromLeveOptions()
    {
        //Determinamos los Valores Basicos para la creacion del Nivel
        //Cuantas Figuras Por Deep
        _figurasPorDeep = new int[this._levelDeep];
        // Summed so the flat list can be sized exactly.
        int totalFigs = 0;
        for (int j = 0; j < _figurasPorDeep.Length; j++)
        {
            // The integer Random.Range excludes its maximum, hence + 1: level 1 (3 to 5) gives 3,
            // 4 or 5 figures.
            _figurasPorDeep[j] = UnityEngine.Random.Range(_levelMinFigs, _levelMaxFigs + 1);
            totalFigs += _figurasPorDeep[j];
        }

            // Width _levelMaxFigs always fits, since no count is above the maximum.
            _levelDeepFigsOrder = new int[this._levelDeep, this._levelMaxFigs];
            _levelFigsOrder = new int[totalFigs];
            // Start of the current depth in the flat list. With counts 3 and 5, depth 0 fills
            // indices 0 to 2 and depth 1 fills indices 3 to 7.
            int figAddIndex = 0;

            // Pool of types allowed this level. Its one-slot initial array is not read unless
            // validationType becomes true, and then it is replaced.
            int[] tipoPorNivel = new int[1];
            bool validationType = false;
            if (this._TotalActiveFigs != this._levelFigColorLimit)
            {
                validationType = true;
                tipoPorNivel = new int[this._levelFigColorLimit];

                for (int k = 0; k < this._levelFigColorLimit; k++)
                {
                    // Draws are independent and may repeat, so the pool can hold fewer distinct
                    // types than _levelFigColorLimit. At level 1 the limit is 1, so every figure
                    // gets the same random type.
                    tipoPorNivel[k] = UnityEngine.Random.Range(0, this._TotalActiveFigs);
                }
            }

            for (int j = 0; j < this._levelDeep; j++)
            {
                

                for (int h = 0; h < this._figurasPorDeep[j]; h++)
                {
                    int tileFigType;
                    // Without a pool, each figure draws from all types directly.
                    if (!validationType)
                    {
                        tileFigType = UnityEngine.Random.Range(0, this._TotalActiveFigs);
                    }
                    else
                    {
                        // Each figure picks a pool entry uniformly, so a type drawn twice into the
                        // pool is twice as likely.
                        tileFigType = tipoPorNivel[UnityEngine.Random.Range(0, tipoPorNivel.Length)];
                    }
                    _levelDeepFigsOrder[j, h] = tileFigType;
                    // The same type goes into both the grid and the flat list, keeping them in
                    // step.
                    _levelFigsOrder[h + figAddIndex] = tileFigType;
                }

                
                figAddIndex += _figurasPorDeep[j];
            }
    }

    











    void Update()
    {
    }
}
