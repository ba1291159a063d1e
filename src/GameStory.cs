/*
 * Defines the game's level data as two fixed arrays of Level records: 51 levels in gameStoryFull
 * and 6 in gameStoryDemo, both built once by the static constructor. Each Level sets a kmLength,
 * an envId, flag size ranges and sometimes a deathFloorHeight. It also holds a list of ground
 * entries (LevelRandoms) and exactly one layer of floating entries (LevelFloatingRandomsLayers).
 * Each entry carries either a chance weight or explicit normalizedOccurs or syncOccurs values
 * between 0 and 1. Some of those values come from Random.Range, so they are rolled once when the
 * class is initialised and then stay fixed. UnityEngine is the only imported namespace, so Random
 * here always means UnityEngine.Random.
 */
using UnityEngine;

public static partial class GameStory {
    /// <summary>
    /// The static constructor runs once, before the first use of any static member of GameStory,
    /// and the runtime guarantees this even when several threads touch the class at the same
    /// moment. An exception thrown by any initialiser here would surface as a
    /// TypeInitializationException and leave GameStory unusable for the rest of the process. Every
    /// value is either a literal or a Random.Range call whose minimum is below its maximum.
    /// </summary>
    static GameStory() {
        // fullLevels holds 51 levels in the order their comments number them, so index 0 is level
        // 1 and index 50 is level 51. Each envId from 0 to 50 is used exactly once; only levels 12
        // and 13 break the envId-equals-level-minus-one pattern, holding 12 and 11. In every
        // level, the written chance weights of the ground entries add up to 1, for example 0.5 +
        // 0.25 + 0.25 in level 1. Entries that use normalizedOccurs set no chance.
        var fullLevels = new Level[] {
            /* 1 level - Мастерим */
            new Level{kmLength=10,deathFloorHeight=0,envId=0, flagMinHeight=3950, flagMaxHeight=3950, flagMinWidth=2200, flagMaxWidth=2200,
                levelRandoms = new LevelRandoms[] {new LevelRandoms{type="WhiteBlock", chance=0.5f, state=8, minHeight=550, maxHeight=1450, minWidth=850, maxWidth=1350},
                    new LevelRandoms{type="ColoredBlock", state=1, chance=0.25f, minHeight=1250, maxHeight=1850, minWidth=850, maxWidth=1350 },
                    new LevelRandoms{type="ColoredBlock", state=0, chance=0.25f, minHeight=1250, maxHeight=1850, minWidth=850, maxWidth=1350 },
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.65f }, state=7, minHeight=750,maxHeight=750,minWidth=1250,maxWidth=1250},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.7f }, state=7, minHeight=950,maxHeight=950,minWidth=750,maxWidth=750},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.70001f }, state=8, minHeight=4250,maxHeight=4250,minWidth=1050,maxWidth=1050},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.75f }, state=7, minHeight=750,maxHeight=750,minWidth=1550,maxWidth=1550},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.750001f }, state=8, minHeight=5250,maxHeight=5250,minWidth=1050,maxWidth=1050},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 1's single floating layer has height 1 and no floating entries.
                        // The ground list splits its chance weight 0.5, 0.25 and 0.25 across a
                        // WhiteBlock and two ColoredBlock states. Five fixed entries sit at 0.65,
                        // 0.7, 0.70001, 0.75 and 0.750001. Each fixed WhiteBlock follows a Block
                        // by 0.00001 or 0.000001 and is far taller, at 4250 and 5250 against 750
                        // to 950. In those five entries the minimum equals the maximum, so each
                        // size range holds a single value.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

         /* 2 level - Клонируем */
            new Level{kmLength=12,deathFloorHeight=0,envId=1,flagMinHeight=2950,flagMaxHeight=2950,flagMinWidth=1800,flagMaxWidth=1800,
                levelRandoms = new LevelRandoms[] {new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.15f }, state=7, minHeight=750,maxHeight=750,minWidth=1250,maxWidth=1250},
                    new LevelRandoms{type="Block",normalizedOccurs = new[] { 0.75f }, state=7, minHeight=750,maxHeight=750,minWidth=1550,maxWidth=1550},
                    new LevelRandoms{type="Block", chance=0.3f, state=8, minHeight=1050,maxHeight=2050,minWidth=700,maxWidth=1500},
                    new LevelRandoms{type="WhiteBlock", chance=0.7f, state=0, minHeight=950,maxHeight=3050,minWidth=750,maxWidth=1550},
                    new LevelRandoms{type="RuffGround", normalizedOccurs = new[] { 0.1f }, state=2, minHeight=7550,maxHeight=7550,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="RuffGround", normalizedOccurs = new[] { 0.3f }, state=3, minHeight=7550,maxHeight=7550,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="RuffGround", normalizedOccurs = new[] { 0.5f }, state=2, minHeight=4550,maxHeight=4550,minWidth=5950,maxWidth=5950},
                    new LevelRandoms{type="RuffGround", normalizedOccurs = new[] { 0.7f }, state=2, minHeight=7550,maxHeight=7550,minWidth=1350,maxWidth=1350},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 2 gives chance weight 0.3 to state-8 Blocks and 0.7 to
                        // WhiteBlocks, totalling 1. Four RuffGround entries sit at 0.1, 0.3, 0.5
                        // and 0.7. Three of them are tall and narrow (7550 by 1350), and the one
                        // at 0.5 is a wide 5950 by 4550 piece in the same state 2 as two of the
                        // others. Two fixed Blocks sit at 0.15 and 0.75. deathFloorHeight is set
                        // to 0 explicitly, as in level 1, and the floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

           /* 3 level - Солнце и Ветер в Грозу */
            new Level{kmLength=12,envId=2,flagMinHeight=2950,flagMaxHeight=2950,flagMinWidth=2200,flagMaxWidth=2200,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=750,maxHeight=1550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=750,maxHeight=2550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="IceCube2", normalizedOccurs = new[] { 0.7f }, state=1, minHeight=4000, maxHeight=4000, minWidth=2000, maxWidth=2000},
                    new LevelRandoms{type="IceCube2",  normalizedOccurs = new[] { 0.2f }, state=1, minHeight=4000, maxHeight=4000, minWidth=1000, maxWidth=1000},
                    new LevelRandoms{type="ColoredBlock", chance=1, state=0, minHeight=450, maxHeight=3750, minWidth=850, maxWidth=1550},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Levels 3 to 10 assign no deathFloorHeight, so they keep whatever default
                        // Level gives that field. Here the two Blocks take positions from
                        // Random.Range(0.1f, 0.4f) and Random.Range(0.6f, 0.9f). These are drawn
                        // once during class initialisation, so rolls of, say, 0.23 and 0.81 hold
                        // for the whole session. The IceCube2 entries are listed 0.7 before 0.2,
                        // so list order does not follow position. Floating chances 0.2 and 0.3
                        // total only 0.5, because floating weights are not held to 1 the way
                        // ground weights are.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="SpeedArrowUP", chance=0.2f, state=0, blockWidthCount=1, minY=5, maxY=5, minHeight=1500, maxHeight = 1500, minWidth = 300, maxWidth=300, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingCube2", chance=0.3f, state=0, blockWidthCount=1, minY=5, maxY=10, minHeight=450, maxHeight = 450, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                        }
                    },
                } },

            /* 4 level - Луна, Облака и Солнце Завистливо роняло Искры */
            new Level{kmLength=13,envId=3,flagMinHeight=1550,flagMaxHeight=1550,flagMinWidth=1500,flagMaxWidth=1500,
                levelRandoms = new LevelRandoms[] {new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.2f, 0.3f) }, state=7, minHeight=3550,maxHeight=3550,minWidth=850,maxWidth=850},
                    new LevelRandoms{type="Block",normalizedOccurs = new[] { Random.Range(0.6f, 0.8f) }, state=7, minHeight=3550,maxHeight=3550,minWidth=850,maxWidth=850},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.199999f }, minHeight=1986,maxHeight=1986,minWidth=1550,maxWidth=1550},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.3999999f }, minHeight=4100,maxHeight=4100,minWidth=850,maxWidth=850},
                    new LevelRandoms{type="Passage", state=0, normalizedOccurs = new[] {  0.4f }, minHeight=4500,maxHeight=4500,minWidth=4500,maxWidth=4500},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.4000001f }, minHeight=6493,maxHeight=6493,minWidth=2850,maxWidth=2850},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.1000001f }, minHeight=1493,maxHeight=1493,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.099999f }, minHeight=1493,maxHeight=1493,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="BasicBlock", normalizedOccurs = new[] {  0.1f }, state=3, minHeight=3550, maxHeight=3550, minWidth=850, maxWidth=850},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.9000001f }, minHeight=1493,maxHeight=1493,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.899999f }, minHeight=1493,maxHeight=1493,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="BasicBlock", normalizedOccurs = new[] {  0.9f }, state=3, minHeight=3550, maxHeight=3550, minWidth=850, maxWidth=850},

                    new LevelRandoms{type="Bank", chance=0.4f, state=0, minHeight=350,maxHeight=1750,minWidth=1050,maxWidth=4050},
                    new LevelRandoms{type="ColoredBlock", chance=0.6f, state=1, minHeight=750,maxHeight=2050,minWidth=550,maxWidth=1750},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 4 builds fixed clusters around three points. The first is
                        // ColoredBlock 0.099999, BasicBlock 0.1 and ColoredBlock 0.1000001. The
                        // second is ColoredBlock 0.3999999, Passage 0.4 and ColoredBlock
                        // 0.4000001. The third is ColoredBlock 0.899999, BasicBlock 0.9 and
                        // ColoredBlock 0.9000001. A lone ColoredBlock at 0.199999 sits just below
                        // the first random Block window, Random.Range(0.2f, 0.3f), so a roll of
                        // 0.2 would place the two almost together. Chance weights are Bank 0.4 and
                        // ColoredBlock 0.6. The floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

            /* 5 level - Гигантский БЕЛЫЙ 3D фон, мелки и растворяющиеся ТУМАНОМ ОБЛАКА */
            new Level{kmLength=8,envId=4,flagMinHeight=2550,flagMaxHeight=2550,flagMinWidth=2500,flagMaxWidth=2500,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=750,maxHeight=1050,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=750,maxHeight=1050,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="RedDown", state=0, normalizedOccurs = new[] { 0.55f }, minHeight=1050,maxHeight=1050,minWidth=2550,maxWidth=2550},
                    new LevelRandoms{type="WallBlock3", state=0, normalizedOccurs = new[] { 0.2f }, minHeight=3350,maxHeight=5350,minWidth=500,maxWidth=1000},
                    new LevelRandoms{type="ColoredBlock", chance=0.6f, state=2, minHeight=350,maxHeight=3350,minWidth=500,maxWidth=1000},
                    new LevelRandoms{type="WallBlock3", chance=0.4f, state=1, minHeight=3350,maxHeight=5350,minWidth=500,maxWidth=1000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 5 has kmLength 8, the shortest in the full list; levels 15 and 45
                        // share it. Besides the two random Blocks, only a RedDown at 0.55 and a
                        // WallBlock3 at 0.2 have fixed positions. Chance weights are ColoredBlock
                        // 0.6 and WallBlock3 0.4. The WallBlock3 chance entry uses state 1 while
                        // the fixed one uses state 0, with the same 3350 to 5350 height range. The
                        // floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

            /* 6 level - Голограмма кошныша и ловушки */
            new Level{kmLength=12,envId=5,flagMinHeight=4050,flagMaxHeight=4050,flagMinWidth=3000,flagMaxWidth=3000,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=750,maxHeight=2550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=750,maxHeight=2550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="Bank", chance=0.1f, state=0, minHeight=450,maxHeight=1750,minWidth=1050,maxWidth=3050},
                    new LevelRandoms{type="BasicBlock", chance=0.3f, state=0, minHeight=950,maxHeight=4050,minWidth=600,maxWidth=1500},
                    new LevelRandoms{type="Block", chance=0.2f, state=8, minHeight=450,maxHeight=2050,minWidth=300,maxWidth=1000},
                    new LevelRandoms{type="WhiteBlock", chance=0.4f, state=1, minHeight=450,maxHeight=1050,minWidth=950, maxWidth=1350},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.5f }, state=1, minHeight=3550,maxHeight=3550,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="Conveyor", state=0, normalizedOccurs = new[] { 0.55f }, minHeight=4000,maxHeight=4000,minWidth=4000,maxWidth=4000},
                    new LevelRandoms{type="BasicBlock", state=0, normalizedOccurs = new[] { 0.5499999f }, minHeight=400,maxHeight=400,minWidth=800, maxWidth=800},
                    new LevelRandoms{type="BasicBlock", state=0, normalizedOccurs = new[] { 0.55001f }, minHeight=400,maxHeight=400,minWidth=800, maxWidth=800},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // In level 6, the chance weights 0.1 + 0.3 + 0.2 + 0.4 reach 1 across four
                        // entries. A 4000-square Conveyor at 0.55 is bracketed by two 400 by 800
                        // BasicBlocks at 0.5499999 and 0.55001. The lower block is 0.0000001 away
                        // and the upper one 0.00001 away, and a 3550-tall WhiteBlock sits at 0.5
                        // just before the group. The floating layer has one SpeedArrow with chance
                        // 0.15, Y fixed at 5 and rotation range 0 to 100.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="SpeedArrow", chance=0.15f, state=0, blockWidthCount=1, minY=5, maxY=5, minHeight=1500, maxHeight = 1500, minWidth = 300, maxWidth=300, minRotate=0, maxRotate=100},
                        }
                    },
                } },

            /* 7 level - Элевэйтор и ветер */
            new Level{kmLength=19,envId=6,flagMinHeight=3550,flagMaxHeight=3550,flagMinWidth=3800,flagMaxWidth=3800,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.39999f }, state=0, minHeight=1550,maxHeight=1550,minWidth=2050,maxWidth=2050},
                    new LevelRandoms{type="BlockWater", normalizedOccurs = new[] { 0.4f }, state=0, minHeight=1550,maxHeight=1550,minWidth=4050,maxWidth=4050},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.40001f }, state=0, minHeight=1550,maxHeight=1550,minWidth=2050,maxWidth=2050},
                    new LevelRandoms{type="BlockWater", normalizedOccurs = new[] { 0.40002f }, state=0, minHeight=1550,maxHeight=1550,minWidth=5050,maxWidth=5050},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.40003f }, state=0, minHeight=1550,maxHeight=1550,minWidth=2050,maxWidth=2050},
                    new LevelRandoms{type="BlockWater", normalizedOccurs = new[] { 0.40004f }, state=0, minHeight=1550,maxHeight=1550,minWidth=6050,maxWidth=6050},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.40005f }, state=0, minHeight=1550,maxHeight=1550,minWidth=1050,maxWidth=1050},
                    new LevelRandoms{type="BasicBlock", chance=0.4f, state=1, minHeight=450,maxHeight=2050,minWidth=800,maxWidth=2000},
                    new LevelRandoms{type="BasicBlock", chance=0.3f, state=0, minHeight=1050,maxHeight=4550,minWidth=950,maxWidth=2050},
                    new LevelRandoms{type="ColoredBlock", chance=0.3f, state=3, minHeight=550,maxHeight=4550,minWidth=500,maxWidth=2000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 7 runs 19 long. It chains seven fixed entries from 0.39999 to
                        // 0.40005, stepping by 0.00001 and alternating WhiteBlock and BlockWater,
                        // all 1550 tall. WhiteBlock widths are 2050, 2050, 2050 and then 1050,
                        // while BlockWater widths grow 4050, 5050 and 6050. Chance weights are two
                        // BasicBlock entries at 0.4 and 0.3, with different states and size
                        // ranges, plus ColoredBlock at 0.3. The random Blocks here allow widths
                        // from 350 to 950. The floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

            /* 8 level - Теория рандома */
            new Level{kmLength=19,envId=7,flagMinHeight=3050,flagMaxHeight=3050,flagMinWidth=2800,flagMaxWidth=2800,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="ColoredBlock", chance=0.3f, state=4, minHeight=2050,maxHeight=2050,minWidth=300,maxWidth=1000},
                    new LevelRandoms{type="BlockWater", chance=0.7f, state=3, minHeight=1550,maxHeight=1550,minWidth=800,maxWidth=800},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.1f }, state=4, minHeight=2050,maxHeight=2050,minWidth=400,maxWidth=400},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.2f }, state=4, minHeight=2050,maxHeight=2050,minWidth=400,maxWidth=400},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.3f }, state=4, minHeight=2050,maxHeight=2050,minWidth=400,maxWidth=400},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.4f }, state=4, minHeight=2050,maxHeight=2050,minWidth=400,maxWidth=400},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.5f }, state=4, minHeight=2050,maxHeight=2050,minWidth=400,maxWidth=400},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.6f }, state=4, minHeight=2050,maxHeight=2050,minWidth=400,maxWidth=400},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.7f }, state=4, minHeight=2050,maxHeight=2050,minWidth=400,maxWidth=400},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.8f }, state=4, minHeight=2050,maxHeight=2050,minWidth=400,maxWidth=400},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.9f }, state=4, minHeight=2050,maxHeight=2050,minWidth=400,maxWidth=400},
                    new LevelRandoms{type="IceCube4", normalizedOccurs = new[] { 0.7f }, state=1, minHeight=4000, maxHeight=4000, minWidth=2000, maxWidth=2000},
                    new LevelRandoms{type="IceCube4", normalizedOccurs = new[] { 0.2f }, state=1, minHeight=4000, maxHeight=4000, minWidth=1000, maxWidth=1000},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=2050,maxHeight=3550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=2050,maxHeight=3550,minWidth=350,maxWidth=950},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 8 places nine 400 by 2050 ColoredBlocks at 0.1, 0.2 and so on up
                        // to 0.9. Its two IceCube4 entries at 0.7 and 0.2 share those ColoredBlock
                        // positions. The random Blocks are listed last, but with windows of 0.1 to
                        // 0.4 and 0.6 to 0.9 they can land anywhere among the ColoredBlocks.
                        // Chance weights are ColoredBlock 0.3 and BlockWater 0.7. The floating
                        // SpeedArrowUP has chance 0.1 and Y fixed at 15.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="SpeedArrowUP", chance=0.1f, state=0, blockWidthCount=1, minY=15, maxY=15, minHeight=1500, maxHeight = 1500, minWidth = 300, maxWidth=300, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 9 level - Квадратный кот в Гранатовой Горе */
            new Level{kmLength=10,flagMinHeight=2550,flagMaxHeight=2550,flagMinWidth=1800,flagMaxWidth=1800,envId=8,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.1f }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.9f }, state=7, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="BasicBlock", normalizedOccurs = new[] { 0.11f }, state=0, minHeight=2550,maxHeight=2550,minWidth=950,maxWidth=1350},
                    new LevelRandoms{type="BlockWater", chance=1, state=0, minHeight=1550,maxHeight=1550,minWidth=950,maxWidth=950},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 9 fixes its Blocks at 0.1 and 0.9 instead of rolling them, and
                        // puts a BasicBlock at 0.11. The first floating Feather uses syncOccurs
                        // 0.11, matching that BasicBlock. Throughout this file, each syncOccurs
                        // value equals the normalizedOccurs value of a ground entry in the same
                        // level. The second Feather uses normalizedOccurs 0.12 instead. BlockWater
                        // is the only ground chance entry, with weight 1.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", syncOccurs = new[] { 0.11f }, state=0, blockWidthCount=1, minY=0, maxY=10, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new[] { 0.12f }, state=0, blockWidthCount=1, minY=0, maxY=10, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 10 level - Неопределенность Морского Жевалыника */
            new Level{kmLength=17,envId=9,flagMinHeight=1750,flagMaxHeight=1750,flagMinWidth=2800,flagMaxWidth=2800,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Column",normalizedOccurs = new[] { 0.5f }, state=0, minHeight=3000,maxHeight=3000,minWidth=3000,maxWidth=3000},
                    new LevelRandoms{type="Column",normalizedOccurs = new[] { 0.499998f }, state=0, minHeight=1000,maxHeight=1000,minWidth=1000,maxWidth=1000},
                    new LevelRandoms{type="Column",normalizedOccurs = new[] { 0.499999f }, state=0, minHeight=1500,maxHeight=1500,minWidth=1500,maxWidth=1500},
                    new LevelRandoms{type="Column",normalizedOccurs = new[] { 0.500001f }, state=0, minHeight=1500,maxHeight=1500,minWidth=1500,maxWidth=1500},
                    new LevelRandoms{type="Column",normalizedOccurs = new[] { 0.500002f }, state=0, minHeight=1000,maxHeight=1000,minWidth=1000,maxWidth=1000},
                    new LevelRandoms{type="DeathBlock", chance=0.5f, state=0, minHeight=550, maxHeight=550, minWidth=950, maxWidth=950},
                    new LevelRandoms{type="ElevatorBlock", chance=0.5f, state=1, minHeight=1000, maxHeight=2050, minWidth=550, maxWidth=1950},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 10 centres five Column entries on 0.5, at 0.499998, 0.499999, 0.5,
                        // 0.500001 and 0.500002. Each is a square with sides of 1000, 1500, 3000,
                        // 1500 and 1000 in that position order, so sizes rise to the middle and
                        // fall again. The 0.5 column is declared first, which shows again that
                        // list order is not position order. DeathBlock and ElevatorBlock split the
                        // chance weight 0.5 each. The floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

               /* 11 level - Ловушка из красных квадратов */
            new Level{kmLength=17,envId=10,flagMinHeight=1550,flagMaxHeight=2250,flagMinWidth=1400,flagMaxWidth=1400, deathFloorHeight = 7,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=1550,maxHeight=1550,minWidth=450,maxWidth=450},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=1550,maxHeight=1550,minWidth=250,maxWidth=250},
                    new LevelRandoms{type="ColoredBlock",normalizedOccurs = new[] { 0.49998f }, state=5, minHeight=4050,maxHeight=4050,minWidth=1000,maxWidth=1000},
                    new LevelRandoms{type="ColoredBlock",normalizedOccurs = new[] { 0.49999f }, state=5, minHeight=1551,maxHeight=1551,minWidth=800,maxWidth=800},

                    new LevelRandoms{type="MultiBlock",normalizedOccurs = new[] { 0.5f }, state=2, minHeight=550,maxHeight=550,minWidth=5200,maxWidth=5200},
                    new LevelRandoms{type="ColoredBlock",normalizedOccurs = new[] { 0.50001f }, state=5, minHeight=1050,maxHeight=1050,minWidth=1200,maxWidth=1200},
                    new LevelRandoms{type="ColoredBlock", chance=0.4f, state=5, minHeight=850,maxHeight=2550,minWidth=500, maxWidth=1200},
                    new LevelRandoms{type="ColoredBlock", chance=0.4f, state=5, minHeight=250,maxHeight=450,minWidth=500, maxWidth=1200},
                    new LevelRandoms{type="BasicBlock", chance=0.2f, state=0, minHeight=3550,maxHeight=4550,minWidth=500, maxWidth=500},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 11 is the first to set a non-zero deathFloorHeight, 7, and the
                        // first whose flag height is a range, 1550 to 2250. A 5200-wide MultiBlock
                        // sits at 0.5, with ColoredBlocks at 0.49998, 0.49999 and 0.50001. Two
                        // ColoredBlock chance entries take 0.4 each with the same width range but
                        // heights of 850 to 2550 and 250 to 450. A narrow 500-wide BasicBlock
                        // takes the remaining 0.2. The floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

              /* 12 level - Ом, поглотил всё */
            new Level{kmLength=16,flagMinHeight=1950,flagMaxHeight=1950,flagMinWidth=1600,flagMaxWidth=1600,deathFloorHeight=0,envId=12,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.3f }, state=7, minHeight=1550,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.8f }, state=7, minHeight=1550,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Digger",normalizedOccurs = new[] { 0.5f }, state=8, minHeight=3550,maxHeight=3550,minWidth=3550,maxWidth=3550},
                    new LevelRandoms{type="ColoredBlock", chance=0.7f, state=6, minHeight=351,maxHeight=3551,minWidth=300,maxWidth=1000},
                    new LevelRandoms{type="DeathBlock", chance=0.3f, state=0, minHeight=550, maxHeight=550, minWidth=950, maxWidth=950},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 12 holds envId 12 while level 13 holds 11. A 3550-square Digger
                        // sits at 0.5, with fixed Blocks at 0.3 and 0.8. The three EmptyFlying
                        // entries use syncOccurs 0.3, 0.5 and 0.8, the same three positions, all
                        // at Y 100. The two FlyingWhite entries differ only in blockWidthCount, 1
                        // and 2, and each has chance 0.125 with Y 5 to 10. Ground chances are
                        // ColoredBlock 0.7 and DeathBlock 0.3.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="FlyingWhite", chance=0.125f, state=0, blockWidthCount=1, minY=5, maxY=10, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingWhite", chance=0.125f, state=0, blockWidthCount=2, minY=5, maxY=10, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="EmptyFlying", syncOccurs = new[] {0.3f}, state=0, blockWidthCount=1, minY=100, maxY=100, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="EmptyFlying", syncOccurs = new[] {0.5f}, state=0, blockWidthCount=1, minY=100, maxY=100, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="EmptyFlying", syncOccurs = new[] {0.8f}, state=0, blockWidthCount=1, minY=100, maxY=100, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                        }
                    },
                } },

            /* 13 level - Шоссе Тентасика */
            new Level{kmLength=20,flagMinHeight=1950,flagMaxHeight=1950,flagMinWidth=1600,flagMaxWidth=1600,deathFloorHeight=12,envId=11,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=1550,maxHeight=2550,minWidth=850,maxWidth=1950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=1550,maxHeight=2550,minWidth=850,maxWidth=1950},
                    new LevelRandoms{type="RuffGround", chance=0.2f, state=0, minHeight=1050,maxHeight=4550,minWidth=750,maxWidth=3350},
                    new LevelRandoms{type="RuffGround", chance=0.2f, state=1, minHeight=1050,maxHeight=4550,minWidth=750,maxWidth=3350},
                    new LevelRandoms{type="RuffGround", chance=0.2f, state=2, minHeight=1050,maxHeight=4550,minWidth=750,maxWidth=3350},
                    new LevelRandoms{type="RuffGround", chance=0.2f, state=3, minHeight=1050,maxHeight=4550,minWidth=750,maxWidth=3350},
                    new LevelRandoms{type="ColoredBlock", state=7, chance=0.2f, minHeight=3000,maxHeight=3000,minWidth=600, maxWidth=600},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 13 is 20 long with deathFloorHeight 12. Its four RuffGround chance
                        // entries cover states 0 to 3 with identical size ranges and weight 0.2
                        // each. A fixed-size 600 by 3000 ColoredBlock takes the last 0.2, so five
                        // entries share the weight evenly. The random Blocks here allow widths of
                        // 850 to 1950. The single floating FlyingWhite has chance 0.5 and Y 5 to
                        // 10.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="FlyingWhite", chance=0.5f, state=0, blockWidthCount=1, minY=5, maxY=10, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 14 level - Уровень на распутье */
            new Level{kmLength=16,flagMinHeight=2250,flagMaxHeight=2850,flagMinWidth=2300,flagMaxWidth=2300,envId=13,deathFloorHeight=15,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.2f }, state=7, minHeight=1550,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.9f }, state=7, minHeight=1550,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="BlackBlock", normalizedOccurs = new[] { 0.49999f }, state=0, minHeight=2000,maxHeight=2000,minWidth=1550,maxWidth=1550},
                    new LevelRandoms{type="BlackBlock", normalizedOccurs = new[] { 0.5f }, state=4, minHeight=2800,maxHeight=2800,minWidth=2550,maxWidth=2550},
                    new LevelRandoms{type="BlackBlock", normalizedOccurs = new[] { 0.50001f }, state=0, minHeight=2000,maxHeight=2000,minWidth=1550,maxWidth=1550},
                    new LevelRandoms{type="BlackBlock", chance = 1, state=1, minHeight=485,maxHeight=2485,minWidth=350, maxWidth=1050},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 14 has the highest deathFloorHeight in the file, 15. A 2550-wide
                        // BlackBlock in state 4 sits at 0.5, flanked by 1550-wide state-0
                        // BlackBlocks at 0.49999 and 0.50001. The floating layer mirrors that
                        // cluster with FlyingCubes on syncOccurs 0.49999, 0.5 and 0.50001, at Y
                        // 45, 0 and 45. Its chance entries, FlyingWhite 0.6 and FlyingCube 0.4,
                        // total 1 and both use Y 10 to 20. On the ground, BlackBlock state 1 is
                        // the only chance entry, with weight 1.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="FlyingWhite", chance=0.6f, state=0, blockWidthCount=1, minY=10, maxY=20, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingCube", chance=0.4f, state=0, blockWidthCount=1, minY=10, maxY=20, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingCube", syncOccurs = new[] {0.49999f}, state=0, blockWidthCount=1, minY=45, maxY=45, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingCube", syncOccurs = new[] {0.5f}, state=0, blockWidthCount=1, minY=0, maxY=0, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingCube", syncOccurs = new[] {0.50001f}, state=0, blockWidthCount=1, minY=45, maxY=45, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},

                        }
                    },
                } },

             /* 15 level - На Небе Мелками Птицы Говорят */
            new Level{kmLength=8,flagMinHeight=1250,flagMaxHeight=1250,flagMinWidth=500,flagMaxWidth=500,envId=14,deathFloorHeight=0,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="RedDown", state=0, chance = 0.7f, minHeight=350, maxHeight=1950, minWidth=1050, maxWidth=1550},
                    new LevelRandoms{type="DeathBlock", state=0, chance = 0.3f, minHeight=350, maxHeight=950, minWidth=350, maxWidth=1550},
                    new LevelRandoms{type="Esse", state=7, normalizedOccurs = new[] { 0.49999f }, minHeight=1000, maxHeight=1000, minWidth=1000, maxWidth=1000},
                    new LevelRandoms{type="Esse", state=7, normalizedOccurs = new[] { 0.5f }, minHeight=3000, maxHeight=3000, minWidth=3000, maxWidth=3000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 15 is 8 long, with its flag fixed at 1250 tall and 500 wide. Two
                        // Esse entries in state 7 sit at 0.49999 and 0.5 as squares of 1000 and
                        // 3000. RedDown and DeathBlock split the chance weight 0.7 and 0.3, and
                        // both use state 0. The floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

              /* 16 level - Уровень до Сытого Абдисвиля */
            new Level{kmLength=17, flagMinHeight=3550, flagMaxHeight=3550, flagMinWidth=400, flagMaxWidth=400, envId=15, deathFloorHeight=0,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=7, minHeight=250,maxHeight=3550,minWidth=150,maxWidth=950},
                    new LevelRandoms{type="ColoredBlock", state=8, chance=0.5f, minHeight=350,maxHeight=3000,minWidth=600,maxWidth=2000},
                    new LevelRandoms{type="BasicBlock", state=1, chance=0.5f, minHeight=350,maxHeight=3000,minWidth=600,maxWidth=2000},
                    new LevelRandoms{type="ClimbBlock", state=2, normalizedOccurs = new[] { 0.6f }, minHeight=6000,maxHeight=6000,minWidth=8500,maxWidth=8500},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 16 uses a single random Block drawn from the full 0.1 to 0.9 range
                        // rather than two windows. An 8500-wide, 6000-tall ClimbBlock sits at 0.6.
                        // ColoredBlock state 8 and BasicBlock state 1 split the chance weight 0.5
                        // each with identical size ranges. On the floating layer, SpeedArrowBack
                        // (0.3) and LightCube (0.7) total 1, both use Y 0 to 40, and the arrow's
                        // height varies from 1000 to 2000.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="SpeedArrowBack", chance=0.3f, state=0, blockWidthCount=1, minY=0, maxY=40, minHeight=1000, maxHeight = 2000, minWidth = 1000, maxWidth=1000, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="LightCube", chance=0.7f, state=0, blockWidthCount=1, minY=0, maxY=40, minHeight=200, maxHeight = 200, minWidth = 200, maxWidth=200, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 17 level - Концерт, занавес, зал, цветомузыка, спуас, Последняя Игрушка */
            new Level{kmLength=20, flagMinHeight=1550,flagMaxHeight=1550, flagMinWidth=1000, flagMaxWidth=1000, deathFloorHeight=0, envId=16,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="RedBlock", normalizedOccurs = new[] { 0.4f}, state=0, minHeight=3550, maxHeight=3550, minWidth=7050, maxWidth=7050},
                    new LevelRandoms{type="RedBlock", chance=0.8f, state=0, minHeight=350, maxHeight=3350, minWidth=850, maxWidth=1850},
                    new LevelRandoms{type="BasicBlock",  chance=0.2f, state=1, minHeight=3000,maxHeight=3000,minWidth=1000,maxWidth=1000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 17 sets a 7050-wide, 3550-tall RedBlock at 0.4. The floating
                        // Feather uses syncOccurs 0.4 to match it, with Y fixed at 0 and a height
                        // of 300 to 2000. RedBlock 0.8 and a 3000-square BasicBlock 0.2 share the
                        // ground chance weight. The floating FlyingCube has chance 0.3, Y 25 to 40
                        // and a 1 by 100 size. The flag is 1550 tall and 1000 wide.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", syncOccurs = new[] { 0.4f }, state=0, blockWidthCount=1, minY=0, maxY=0, minHeight=300, maxHeight = 2000, minWidth = 2000, maxWidth=2000, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingCube", chance=0.3f, state=0, blockWidthCount=1, minY=25, maxY=40, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 18 level - Логово Квадратного Доктора */
            new Level{kmLength=21, flagMinHeight=1250,flagMaxHeight=1250, flagMinWidth=900, flagMaxWidth=900, deathFloorHeight=0, envId=17,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="BlockAngle", chance = 0.5f,state=0, minHeight=450, maxHeight=2550, minWidth=350, maxWidth=2550},
                    new LevelRandoms{type="BlockAngle", chance = 0.5f,state=1, minHeight=450, maxHeight=2550, minWidth=350, maxWidth=2550},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 18, 21 long, has only three ground entries. One is a Block rolled
                        // once from 0.1 to 0.9. The other two are BlockAngle chance entries of 0.5
                        // each that differ only in state, 0 and 1. The floating DisturbingDiamond
                        // has chance 0.5, a fixed 1200 square size and a Y anywhere from 10 to 50.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="DisturbingDiamond", chance=0.5f, state=0, blockWidthCount=1, minY=10, maxY=50, minHeight=1200, maxHeight = 1200, minWidth = 1200, maxWidth=1200, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 19 level - Симфония Квадратного Черного Котовардака */
            new Level{kmLength=23, flagMinHeight=1550,flagMaxHeight=1550, flagMinWidth=900, flagMaxWidth=900, deathFloorHeight=0, envId=18,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=7, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="MovingWall", chance=0.1f, state=8, minHeight=4550,maxHeight=4550, minWidth=4550, maxWidth=4550},
                    new LevelRandoms{type="MovingWall", chance=0.1f, state=8, minHeight=3950,maxHeight=3950, minWidth=3950, maxWidth=3950},
                    new LevelRandoms{type="MovingWall", chance=0.1f, state=8, minHeight=3550,maxHeight=3550, minWidth=3550, maxWidth=3550},
                    new LevelRandoms{type="MovingWall", chance=0.1f, state=8, minHeight=2550,maxHeight=2550, minWidth=2550, maxWidth=2550},
                    new LevelRandoms{type="MovingWall", chance=0.1f, state=8, minHeight=5050,maxHeight=5050, minWidth=5050, maxWidth=5050},
                    new LevelRandoms{type="ColoredBlock", chance=0.5f, state=10, minHeight=500,maxHeight=3000, minWidth=450, maxWidth=1450},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 19 draws both Blocks from the same 0.1 to 0.9 range, so they can
                        // roll close together or in either order. Five MovingWall entries in state
                        // 8 take chance 0.1 each, as squares of 4550, 3950, 3550, 2550 and 5050. A
                        // ColoredBlock in state 10 takes the other 0.5. The floating Feather also
                        // takes its position from Random.Range(0.1f, 0.9f), drawn once at class
                        // initialisation like the ground values.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=5, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

               /* 20 level - Темнота Куба - мать Стены */
            new Level{kmLength=23, flagMinHeight=3550,flagMaxHeight=3550, flagMinWidth=1000, flagMaxWidth=1000, deathFloorHeight=0, envId=19,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=0, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.499999f }, state=11, minHeight=450, maxHeight=450, minWidth=1000, maxWidth=1000},
                    new LevelRandoms{type="PiramydBlock", normalizedOccurs = new[] { 0.5f }, state=0, minHeight=6250, maxHeight=6250, minWidth=6250, maxWidth=6250},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.500001f }, state=11, minHeight=450, maxHeight=450, minWidth=1000, maxWidth=1000},
                    new LevelRandoms{type="ColoredBlock", normalizedOccurs = new[] { 0.6f }, state=11, minHeight=450, maxHeight=1450, minWidth=1000, maxWidth=2000},
                    new LevelRandoms{type="WhiteSnow", chance=0.2f, state=1, minHeight=3000,maxHeight=3000,minWidth=3000,maxWidth=3000},
                    new LevelRandoms{type="WhiteSnow", chance=0.2f, state=0, minHeight=3000,maxHeight=3000,minWidth=3000,maxWidth=3000},
                    new LevelRandoms{type="WhiteSnow", chance=0.2f, state=1, minHeight=5000,maxHeight=5000,minWidth=5000,maxWidth=5000},
                    new LevelRandoms{type="WhiteSnow", chance=0.2f, state=0, minHeight=5000,maxHeight=5000,minWidth=5000,maxWidth=5000},
                    new LevelRandoms{type="ColoredBlock", chance=0.2f, state=11, minHeight=450, maxHeight=1450, minWidth=1000, maxWidth=2000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 20 has the first layer with height 2; levels 20 to 23 use 2 and
                        // every other layer in the file uses 1. A 6250-square PiramydBlock at 0.5
                        // is flanked by 1000-wide ColoredBlocks at 0.499999 and 0.500001. A larger
                        // ColoredBlock sits at 0.6, and the floating Feather mirrors it with
                        // syncOccurs 0.6 at Y 0. The second Block uses state 0 instead of 7.
                        // Chance weights are four WhiteSnow entries at 0.2 each, in two states and
                        // two sizes, plus ColoredBlock at 0.2.
                        height = 2,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", syncOccurs = new[] { 0.6f }, state=0, blockWidthCount=1, minY=0, maxY=0, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 21 level - Тентасище Монтур - часть 1 */
            new Level{kmLength=23, flagMinHeight=2450, flagMaxHeight=2450, flagMinWidth=600, flagMaxWidth=600, deathFloorHeight=0, envId=20,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=7, minHeight=850,maxHeight=3550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=0, minHeight=850,maxHeight=3550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="House1", state=7, chance=0.1f, minHeight=1150, maxHeight=1150, minWidth=2250, maxWidth=2250},
                    new LevelRandoms{type="House1", state=7, chance=0.1f, minHeight=550, maxHeight=1250, minWidth=750, maxWidth=1350},
                    new LevelRandoms{type="ColoredBlock", state=12, chance=0.2f, minHeight = 450, maxHeight = 1550, minWidth = 1000, maxWidth = 1500},
                    new LevelRandoms{type="Pine", chance=0.2f, state=1, minHeight=800, maxHeight=800, minWidth=2000, maxWidth=2000},
                    new LevelRandoms{type="Pine", chance=0.2f, state=1, minHeight=600, maxHeight=600, minWidth=1400, maxWidth=1400},
                    new LevelRandoms{type="Pine", chance=0.2f, state=1, minHeight=1300, maxHeight=1300, minWidth=3000, maxWidth=3000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 21 keeps layer height 2. Its two Blocks both roll from 0.1 to 0.9
                        // and differ in state, 7 and 0, with heights of 850 to 3550. Chance
                        // weights are House1 at 0.1 twice in two sizes, ColoredBlock state 12 at
                        // 0.2, and three Pine sizes at 0.2 each, which adds up to 1. The floating
                        // LightSpark has chance 0.4 and a fixed 500 square size. The flag is 600
                        // wide and 2450 tall.
                        height = 2,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="LightSpark", chance=0.4f, state=0, blockWidthCount=1, minY=5, maxY=20, minHeight=500, maxHeight = 500, minWidth = 500, maxWidth=500, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 22 level - инжир  InJir изящных отелей и айфелевелых башен - Тентасище Монтур - часть 2 */
            new Level{kmLength=20, flagMinHeight=2050, flagMaxHeight=2050, flagMinWidth=350, flagMaxWidth=350, deathFloorHeight=0, envId=21,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=7, minHeight=850,maxHeight=3550,minWidth=350,maxWidth=750},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=0, minHeight=850,maxHeight=3550,minWidth=350,maxWidth=750},
                    new LevelRandoms{type="FlyingFace", chance=0.6f, state=0, minHeight=550,maxHeight=1550, minWidth = 450, maxWidth=1050},
                    new LevelRandoms{type="FlyingFace", normalizedOccurs = new[] { 0.5f }, state=0, minHeight=1550,maxHeight=1550, minWidth = 2050, maxWidth=2050},
                    new LevelRandoms{type="FlyingFace", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=0, minHeight=2050,maxHeight=2050, minWidth = 3050, maxWidth=3050},
                    new LevelRandoms{type="ColoredBlock", chance=0.4f, state=13, minHeight = 450, maxHeight = 3450, minWidth = 500, maxWidth = 2000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 22 keeps layer height 2 with an empty floating list and has the
                        // narrowest flag in the file, 350 wide. Three FlyingFace ground entries
                        // appear. The first is a chance entry of 0.6 with variable size, the
                        // second is 2050 by 1550 at 0.5, and the third is 3050 by 2050 at a
                        // position rolled from 0.1 to 0.9. That third one can land before or after
                        // the fixed one. ColoredBlock state 13 takes the remaining 0.4 chance.
                        height = 2,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

             /* 23 level - Захват Короне. Обычный лифт. Полёт на спрайте. */
            new Level{kmLength=13, flagMinHeight=3250, flagMaxHeight=3250, flagMinWidth=800, flagMaxWidth=800, deathFloorHeight=0, envId=22,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.05f }, state=7, minHeight=450, maxHeight=450, minWidth=350, maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.9f }, state=0, minHeight=450,maxHeight=450, minWidth=350, maxWidth=950},
                    new LevelRandoms{type="Cave1", normalizedOccurs = new[] { 0.1f }, state=0, minHeight=11000, maxHeight=11000, minWidth=13000, maxWidth=13000},
                    new LevelRandoms{type="Cave1", normalizedOccurs = new[] { 0.1001f }, state=10, minHeight=11000, maxHeight=11000, minWidth=13000, maxWidth=13000},
                    new LevelRandoms{type="Pine", state=0, chance=1f, minHeight=550, maxHeight = 650, minWidth = 1405, maxWidth=1850},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 23 places two Cave1 entries, 11000 tall and 13000 wide, at 0.1 and
                        // 0.1001 in states 0 and 10. These are the tallest ground entries in the
                        // file. Blocks are fixed at 0.05 and 0.9 with a single height of 450. Pine
                        // is the only chance entry, with weight 1. This is the last level with
                        // layer height 2, and its Feather position is rolled from 0.1 to 0.9.
                        height = 2,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=5, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 24 level - Город на лыжах */
            new Level{kmLength=15, flagMinHeight=1550, flagMaxHeight=1550, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=23,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=0, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Pine", state=0, chance=0.2f, minHeight=550, maxHeight = 650, minWidth = 1405, maxWidth=1850},
                    new LevelRandoms{type="ColoredBlock", chance=0.2f, state=14, minHeight=550, maxHeight = 650, minWidth = 1405, maxWidth=1850},
                    new LevelRandoms{type="Dome", normalizedOccurs = new [] { 0.1f, 0.8f}, state=0, minHeight=2000, maxHeight = 2000, minWidth=2805, maxWidth=2850},
                    new LevelRandoms{type="Dome", chance=0.2f, state=1, minHeight=350, maxHeight = 1650, minWidth=705, maxWidth=1850},
                    new LevelRandoms{type="Dome", chance=0.2f, state=2, minHeight=350, maxHeight = 1650, minWidth=705, maxWidth=1850},
                    new LevelRandoms{type="Dome", chance=0.2f, state=3, minHeight=350, maxHeight = 1650, minWidth=705, maxWidth=1850},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 24 is the only place where normalizedOccurs holds two values: the
                        // state-0 Dome lists 0.1 and 0.8, while every other entry lists one. The
                        // other three Domes, in states 1 to 3, take chance 0.2 each. Pine and
                        // ColoredBlock state 14 take 0.2 each with identical size ranges, so the
                        // total is 1. The floating layer is empty and back at height 1.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

              /* 25 level - Город Куполов */
            new Level{kmLength=20, flagMinHeight=2550, flagMaxHeight=3250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=24,
                levelRandoms = new LevelRandoms[] {new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=7, minHeight=1250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=0, minHeight=1250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="SawBlock", chance=0.2f, state=1, minHeight=550, maxHeight = 1050, minWidth = 1005, maxWidth=2550},
                    new LevelRandoms{type="BlockWater", chance=0.4f, state=1, minHeight=1200, maxHeight = 1200, minWidth = 600, maxWidth=1000},
                    new LevelRandoms{type="ColoredBlock", chance=0.4f, state=15, minHeight=550, maxHeight = 3650, minWidth=405, maxWidth=1850},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 25 gives the flag a height range of 2550 to 3250 and a width of
                        // 400. Its two random Blocks are taller than usual, 1250 to 2550. Chance
                        // weights are SawBlock 0.2, BlockWater 0.4 with a fixed height of 1200,
                        // and ColoredBlock state 15 at 0.4. The floating FlyingSquare has chance
                        // 0.4, a 400 square size and Y from 0 to 20.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="FlyingSquare", chance=0.4f, state=0, blockWidthCount=1, minY=0, maxY=20, minHeight=400, maxHeight = 400, minWidth = 400, maxWidth=400, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 26 level - Стена двери */
            new Level{kmLength=18, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=25,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=7, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, state=0, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="BasicBlock", normalizedOccurs = new[] { 0.44999f }, state=1, minHeight=3482, maxHeight=3482, minWidth=1500, maxWidth=1500},
                    new LevelRandoms{type="WallBlock2", normalizedOccurs = new[] { 0.45f }, state=0, minHeight=4000, maxHeight=4000, minWidth=4000, maxWidth=4000},
                    new LevelRandoms{type="WallBlock2", normalizedOccurs = new[] { 0.4501f }, state=10, minHeight=4000, maxHeight=4000, minWidth=4000, maxWidth=4000},
                    new LevelRandoms{type="BasicBlock", normalizedOccurs = new[] { 0.4502f }, state=1, minHeight=2512, maxHeight=2512, minWidth=1500, maxWidth=1500},
                    new LevelRandoms{type="ColoredBlock", chance=0.5f, state=16, minHeight=500, maxHeight = 3200, minWidth=500, maxWidth=1000},
                    new LevelRandoms{type="BasicBlock", chance=0.5f, state=1, minHeight=500, maxHeight = 3200, minWidth=500, maxWidth=1000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 26 stacks a sequence at 0.44999, 0.45, 0.4501 and 0.4502: a
                        // 3482-tall BasicBlock, two 4000-square WallBlock2 entries in states 0 and
                        // 10, then a 2512-tall BasicBlock. ColoredBlock state 16 and BasicBlock
                        // state 1 split the chance weight 0.5 each with the same size ranges. The
                        // floating LightCube has chance 1. Only levels 34, 35, 36 and 50 also give
                        // a floating entry chance 1.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="LightCube", chance=1, state=0, blockWidthCount=1, minY=10, maxY=30, minHeight=200, maxHeight = 200, minWidth = 200, maxWidth=200, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 27 level - Город Ламп */
            new Level{kmLength=14, flagMinHeight=2250, flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=26,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=0, chance=0.35f, minHeight=250,maxHeight=3550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="BlackBlock", state=0, chance=0.3f, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="BlackBlock", state=1, chance=0.35f, minHeight=250,maxHeight=850,minWidth=1050,maxWidth=1950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.39998f }, state=0, minHeight=1250,maxHeight=1250,minWidth=350,maxWidth=350},
                    new LevelRandoms{type="WallBlock", normalizedOccurs = new[] { 0.399999f }, state=0, minHeight=5050,maxHeight=5050,minWidth=5050,maxWidth=5050},
                    new LevelRandoms{type="WallBlock", normalizedOccurs = new[] { 0.4f }, state=0, minHeight=4550,maxHeight=4550,minWidth=4550,maxWidth=4550},
                    new LevelRandoms{type="WallBlock", normalizedOccurs = new[] { 0.40001f }, state=0, minHeight=4050,maxHeight=4050,minWidth=4050,maxWidth=4050},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.40002f }, state=0, minHeight=1250,maxHeight=1250,minWidth=350,maxWidth=350},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 27 has no random Blocks. Its Block is a chance entry at 0.35, and
                        // BlackBlock entries at 0.3 and 0.35 complete the total of 1. A fixed run
                        // goes from 0.39998 to 0.40002: a 350-wide Block, WallBlock squares of
                        // 5050, 4550 and 4050, and then another Block. The gaps between them are
                        // 0.000019, 0.000001, 0.00001 and 0.00001. The floating Back entry has
                        // chance 0.3 and Y 0 to 30.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Back", state=0, chance=0.3f, blockWidthCount=1, minY=0, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 28 level */
            new Level{kmLength=17, flagMinHeight=550, flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=27,
                levelRandoms = new LevelRandoms[] {new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", state=0 , normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="DeathBlock", chance=0.4f, state=0, minHeight=350, maxHeight=1050, minWidth=350, maxWidth=350},
                    new LevelRandoms{type="LightPalms", state=1, chance=0.2f, minHeight=1250, maxHeight=1250, minWidth=3500, maxWidth=3500},
                    new LevelRandoms{type="LightPalms", state=1, chance=0.2f, minHeight=800, maxHeight=800, minWidth=1850, maxWidth=1850},
                    new LevelRandoms{type="ColoredBlock", state=17, chance=0.2f, minHeight=700, maxHeight=5000, minWidth=700, maxWidth=700},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 28 fixes its DeathBlock chance entry (0.4) at width 350.
                        // LightPalms in two sizes take 0.2 each, and ColoredBlock state 17 takes
                        // the last 0.2 with heights up to 5000. The Feather's position comes from
                        // Random.Range(0.1f, 0.3f), a narrower window than the 0.1 to 0.9 used by
                        // later Feathers. From here to the end, most levels share a flag height
                        // range of 550 to 2250 and a width of 400.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new[] { Random.Range(0.1f, 0.3f) }, state=0, blockWidthCount=1, minY=0, maxY=0, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 29 level - Трамзор на сыкром горном завтраке Трумпельстилтспиве */
            new Level{kmLength=23, flagMinHeight=550, flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=28,
                levelRandoms = new LevelRandoms[] {new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=250,maxHeight=1550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Block", state=0 , normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="IceCube", state=1 , normalizedOccurs = new [] { 0.5f }, minHeight=4550, maxHeight = 4550, minWidth = 6000, maxWidth=6000},
                    new LevelRandoms{type="IceCube", state=0 , normalizedOccurs = new [] { 0.500001f }, minHeight=4550, maxHeight = 4550, minWidth = 6000, maxWidth=6000},
                    new LevelRandoms{type="BasicBlock", state=1, normalizedOccurs = new [] { 0.500002f}, minHeight=2750, maxHeight = 2750, minWidth = 500, maxWidth=2000},
                    new LevelRandoms{type="IceCube2", state=1, chance = 0.25f, minHeight = 250, maxHeight = 4550, minWidth = 500, maxWidth = 2000},
                    new LevelRandoms{type="IceCube3", state=1, chance = 0.25f, minHeight = 750, maxHeight = 4550, minWidth = 1500, maxWidth = 4000},
                    new LevelRandoms{type="BasicBlock", state=1, chance = 0.5f, minHeight = 750, maxHeight = 3550, minWidth = 500, maxWidth = 2000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 29 places two 6000 by 4550 IceCube entries at 0.5 and 0.500001, in
                        // states 1 and 0. A 2750-tall BasicBlock follows at 0.500002 with a width
                        // of 500 to 2000. Chance weights are IceCube2 0.25, IceCube3 0.25 and
                        // BasicBlock 0.5. kmLength is 23. The floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

             /* 30 level - Ледовая Гора Пирамида Айс (Ice) */
            new Level{kmLength=17, flagMinHeight=550, flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=29,
                levelRandoms = new LevelRandoms[] {new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=250,maxHeight=3550,minWidth=150,maxWidth=950},
                    new LevelRandoms{type="Block", state=0 , normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=250,maxHeight=2550,minWidth=350,maxWidth=950},
                    new LevelRandoms{type="Mountain", state=0 , normalizedOccurs = new [] { 0.5f }, minHeight=550, maxHeight = 550, minWidth = 9000, maxWidth=9000},
                    new LevelRandoms{type="IceCube2", state=1, chance = 0.5f, minHeight = 250, maxHeight = 4550, minWidth = 500, maxWidth = 2000},
                    new LevelRandoms{type="BlackBlock", state=0, chance = 0.25f, minHeight = 750, maxHeight = 3550, minWidth = 500, maxWidth = 1000},
                    new LevelRandoms{type="BasicBlock", state=0, chance = 0.25f, minHeight = 750, maxHeight = 3550, minWidth = 500, maxWidth = 1000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 30 sets a Mountain at 0.5 that is 9000 wide but only 550 tall. The
                        // first random Block allows widths down to 150. IceCube2 0.5, BlackBlock
                        // 0.25 and BasicBlock 0.25 make up the chance weight. The floating
                        // FlyingWhite has chance 0.25 and Y 5 to 20.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="FlyingWhite", chance=0.25f, state=0, blockWidthCount=1, minY=5, maxY=20, minHeight=350, maxHeight = 350, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 31 level - Уровень возможностей */
            new Level{kmLength=25, flagMinHeight=1500,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=5, envId=30,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=3550,minWidth=150,maxWidth=950},
                    new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=3550,minWidth=150,maxWidth=950},
                    new LevelRandoms{type="Slope", normalizedOccurs = new [] { 0.5f }, state=0, minHeight=7000, maxHeight=7000, minWidth=15000, maxWidth=15000},
                    new LevelRandoms{type="Slope", normalizedOccurs = new [] { 0.50001f }, state=1, minHeight=7000, maxHeight=7000, minWidth=15000, maxWidth=15000},
                    new LevelRandoms{type="IceCube4", state=1, chance = 0.5f, minHeight = 250, maxHeight = 4550, minWidth = 500, maxWidth = 2000},
                    new LevelRandoms{type="IceCube4", state=0, chance = 0.5f, minHeight = 250, maxHeight = 4550, minWidth = 500, maxWidth = 2000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 31 is 25 long, with deathFloorHeight 5 and a flag height range of
                        // 1500 to 2250. Two Slope entries, 15000 wide and 7000 tall, sit at 0.5
                        // and 0.50001 in states 0 and 1. IceCube4 entries in states 1 and 0 split
                        // the chance weight evenly. The floating FlyingIceCube uses state 1 and is
                        // the only floating entry in the file whose width varies, 1200 to 2000. It
                        // and the LightCube have chance 0.1 each.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="LightCube", chance = 0.1f, state=0, blockWidthCount=1, minY=5, maxY=30, minHeight=200, maxHeight = 200, minWidth = 200, maxWidth=200, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingIceCube", chance = 0.1f, state=1, blockWidthCount=1, minY=0, maxY=0, minHeight=1200, maxHeight = 2000, minWidth = 1200, maxWidth=2000, minRotate=0, maxRotate=100},
                        }
                    },
                } },


             /* 32 level - Ловушки голодного леса */
            new Level{kmLength=15, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=31,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=3550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="BasicBlock", state=1, chance = 0.2f, minHeight = 2000, maxHeight = 4000, minWidth = 300, maxWidth=300},
                    new LevelRandoms{type="SqueezBlock", state=0, chance = 0.5f, minHeight = 800, maxHeight = 800, minWidth = 800, maxWidth=2000 },
                    new LevelRandoms{type="SqueezBlock", state=0, normalizedOccurs = new [] { 0.5f }, minHeight = 900, maxHeight = 900, minWidth = 2500, maxWidth=2500 },
                    new LevelRandoms{type="BlockWater", state=1, chance = 0.3f, minHeight = 1850, maxHeight = 1850, minWidth = 800, maxWidth=800},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 32 has one random Block. SqueezBlock appears twice: as a chance
                        // entry of 0.5 with a width of 800 to 2000, and as a fixed 2500-wide entry
                        // at 0.5. A 300-wide BasicBlock (0.2) and an 800 by 1850 BlockWater (0.3)
                        // complete the chance weight of 1. The floating Feather rolls its position
                        // once from 0.1 to 0.9.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new [] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=0, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 33 level - Голодный Лес */
            new Level{kmLength=18, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=4, envId=32,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=3550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="BasicBlock", state=1, chance = 0.2f, minHeight = 2000, maxHeight = 4000, minWidth = 300, maxWidth=1000},
                    new LevelRandoms{type="LightBeams", state=0, chance = 0.3f, minHeight = 800, maxHeight = 800, minWidth = 500, maxWidth=2000},
                    new LevelRandoms{type="IceCube2", state=1, chance = 0.2f, minHeight = 1050, maxHeight = 4050, minWidth = 500, maxWidth=1000},
                    new LevelRandoms{type="BlockWater", state=1, chance = 0.3f, minHeight = 1850, maxHeight = 1850, minWidth = 700, maxWidth=700},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 33 uses deathFloorHeight 4, the lowest non-zero value in the file.
                        // Apart from the random Block, no ground entry has a fixed position.
                        // BasicBlock 0.2, LightBeams 0.3, IceCube2 0.2 and BlockWater 0.3 total 1.
                        // The floating Feather rolls its position from 0.1 to 0.9.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new [] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=0, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

            /* 34 level - Голодный lEAP */
            new Level{kmLength=18, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=33,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=3550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="JumpBlock", state=0, chance = 0.3f, minHeight = 2000, maxHeight = 4000, minWidth = 2000, maxWidth=4000},
                    new LevelRandoms{type="JumpBlock2", state=1, chance = 0.3f, minHeight = 2000, maxHeight = 4000, minWidth = 2000, maxWidth=4000},
                    new LevelRandoms{type="WhiteBlock", state=1, chance = 0.4f, minHeight = 1050, maxHeight = 4050, minWidth = 500, maxWidth=1000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 34 pairs JumpBlock (state 0) and JumpBlock2 (state 1) at 0.3 each,
                        // both spanning 2000 to 4000 in each dimension, with a WhiteBlock at 0.4.
                        // Its floating layer has a Feather at a rolled position and a LightSpark
                        // with chance 1, Y 5 to 20 and a 500 square size.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new [] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=0, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="LightSpark", chance = 1, state=0, blockWidthCount=1, minY=5, maxY=20, minHeight=500, maxHeight = 500, minWidth = 500, maxWidth=500, minRotate=0, maxRotate=100},
                        }
                    },
                } },

            /* 35 level - Потонувший Лес */
            new Level{kmLength=20, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=34,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=3550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="Lava", chance = 1, state=0, minHeight = 2000, maxHeight = 4000, minWidth = 4000, maxWidth=6000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 35 has a single ground chance entry besides the random Block: Lava
                        // with weight 1, 2000 to 4000 tall and 4000 to 6000 wide. The floating
                        // FlyingSaucer has chance 1, Y fixed at 30 and a 6000 by 400 shape.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new [] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=0, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingSaucer", chance = 1, state=0, blockWidthCount=1, minY=30, maxY=30, minHeight=6000, maxHeight = 6000, minWidth = 400, maxWidth=400, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 36 level - HalfPipe Pipe */
            new Level{kmLength=20, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=35,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=3550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="HalfPipe", chance = 1, state=0, minHeight = 1000, maxHeight = 2000, minWidth = 800, maxWidth=5000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 36 repeats level 35's layout with HalfPipe in place of Lava:
                        // chance 1, 1000 to 2000 tall and 800 to 5000 wide. Here the FlyingSaucer
                        // sits at Y 40, 10 higher than in level 35, with the same 6000 by 400
                        // shape.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new [] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=0, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingSaucer", chance = 1, state=0, blockWidthCount=1, minY=40, maxY=40, minHeight=6000, maxHeight = 6000, minWidth = 400, maxWidth=400, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 37 level - Clean Grid */
            new Level{kmLength=15, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=36,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=3550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="Grid", chance = 1, state=0, minHeight = 9000, maxHeight = 9000, minWidth = 9000, maxWidth=9000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 37 gives its whole chance weight to Grid, a fixed 9000 square,
                        // beside the random Block. The floating layer holds only the Feather, at a
                        // position rolled once from 0.1 to 0.9.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new [] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=0, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 38 level - Наступательный Оранжевый Лабиринт */
            new Level{kmLength=20, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=37,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="BasicBlock", chance=0.4f, state=0, minHeight=1550, maxHeight = 3500, minWidth = 550, maxWidth = 1350},
                    new LevelRandoms{type="MovingBlock", chance=0.3f, state=0, moveRange=100, minHeight=450, maxHeight=3750, minWidth = 350, maxWidth=1550},
                    new LevelRandoms{type="MovingBlock2", chance=0.3f, state=0, moveRange=50, minHeight=450, maxHeight=3750, minWidth=1550, maxWidth=1550},

                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 38 is the only level whose entries set moveRange: 100 for
                        // MovingBlock and 50 for MovingBlock2, both at chance 0.3, with BasicBlock
                        // taking 0.4. MovingBlock2 has a fixed width of 1550, while MovingBlock
                        // ranges from 350 to 1550. The floating DisturbingDiamond matches level
                        // 18's, with chance 0.5 and a 1200 square, but uses Y 0 to 30.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="DisturbingDiamond", chance=0.5f, state=0, blockWidthCount=1, minY=0, maxY=30, minHeight=1200, maxHeight =1200, minWidth = 1200, maxWidth=1200, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 39 level - Мега Пинпин */
            new Level{kmLength=15, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=38,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="Wolf", normalizedOccurs = new [] { Random.Range(0.1f, 0.3f) }, state=1, minHeight=1700, maxHeight=1700, minWidth=1700, maxWidth=1700},
                    new LevelRandoms{type="Wolf", normalizedOccurs = new [] { Random.Range(0.4f, 0.5f) }, state=0, minHeight=4700, maxHeight=4700, minWidth=4700, maxWidth=4700},
                    new LevelRandoms{type="Wolf", normalizedOccurs = new [] { Random.Range(0.7f, 0.9f) }, state=0, minHeight=5700, maxHeight=5700, minWidth=5700, maxWidth=5700},
                    new LevelRandoms{type="Pine", chance=0.4f, state=0, minHeight = 550, maxHeight = 1500, minWidth = 2350, maxWidth=3350},
                    new LevelRandoms{type="DeathBlock",chance=0.6f, state=0, minHeight = 2000, maxHeight = 3000, minWidth = 500, maxWidth=750},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 39 rolls three Wolf positions from separate windows: 0.1 to 0.3,
                        // 0.4 to 0.5 and 0.7 to 0.9. The windows do not overlap, so the 1700, 4700
                        // and 5700 Wolves keep that order on every run, whatever the rolls. Pine
                        // 0.4 and DeathBlock 0.6 share the chance weight. The floating LightSpark
                        // here is 6000 tall and 400 wide at Y 20, unlike the 500 square
                        // LightSparks in levels 21 and 34.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new [] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=0, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="LightSpark", chance=0.5f, state=0, blockWidthCount=1, minY=20, maxY=20, minHeight=6000, maxHeight = 6000, minWidth = 400, maxWidth=400, minRotate=0, maxRotate=100},
                        }
                    },
                } },

             /* 40 level - Странный Коричневый Красный Остров */
            new Level{kmLength=15, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=39,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="PiramydBlock", state=1 , normalizedOccurs = new[] { 0.5f }, minHeight=7750, maxHeight=7750, minWidth=7750, maxWidth=7750},
                    new LevelRandoms{type="RedBlock", state=1 , normalizedOccurs = new[] { 0.4999f}, minHeight=350, maxHeight=350, minWidth=1750, maxWidth=1750},
                    new LevelRandoms{type="RedBlock", state=1 , normalizedOccurs = new[] { 0.500001f}, minHeight=350, maxHeight=350, minWidth=1750, maxWidth=1750},
                    new LevelRandoms{type="RedBlock", state=1 ,chance = 1, minHeight=550, maxHeight=1500, minWidth=750, maxWidth=2350},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 40 sets a 7750-square PiramydBlock in state 1 at 0.5, with
                        // 1750-wide RedBlocks at 0.4999 and 0.500001. The gap below is therefore
                        // 0.0001 and the gap above 0.000001. The only chance entry is RedBlock
                        // state 1, with weight 1. The floating FlyingIceCube here is 6000 by 400,
                        // with chance 0.5 and Y 0 to 20.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="Feather", normalizedOccurs = new [] { Random.Range(0.1f, 0.9f) }, state=0, blockWidthCount=1, minY=0, maxY=30, minHeight=1, maxHeight = 1, minWidth = 100, maxWidth=100, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingIceCube", chance=0.5f, state=0, blockWidthCount=1, minY=0, maxY=20, minHeight=6000, maxHeight = 6000, minWidth = 400, maxWidth=400, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 41 level - Нарисуй Лабиринт Рисованный Вехал */
            new Level{kmLength=10, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=40,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="WallBlock3", state=0, chance=0.3f, minHeight=3350, maxHeight = 5350, minWidth = 500, maxWidth=2000},
                    new LevelRandoms{type="WallBlock3", state=2, chance=0.7f, minHeight=3350, maxHeight = 5350, minWidth = 500, maxWidth=2000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 41 is 10 long and uses only WallBlock3 for its chance weight:
                        // state 0 at 0.3 and state 2 at 0.7, with the same size ranges. The
                        // floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

             /* 42 level - Семь Вдохов Ламповых Мух */
            new Level{kmLength=10, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=41,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="ShiftSquare", state=0, chance=0.4f, minHeight = 3000, maxHeight = 3000, minWidth = 3000, maxWidth=3000},
                    new LevelRandoms{type="ShiftSquare", state=0, chance=0.3f, minHeight = 5000, maxHeight = 5000, minWidth = 5000, maxWidth=5000},
                    new LevelRandoms{type="ShiftSquare", state=0, chance=0.3f, minHeight = 4000, maxHeight = 4000, minWidth = 4000, maxWidth=4000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 42 uses three ShiftSquare sizes, 3000, 5000 and 4000, with chances
                        // 0.4, 0.3 and 0.3, all in state 0. The floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

              /* 43 level - Передвижной 3D Переливающийся Куб - Global Art */
            new Level{kmLength=10, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=42,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="IceCube5", chance=1, state=0, minHeight=1000, maxHeight = 3000, minWidth = 1000, maxWidth=3000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 43 gives all of its chance weight to IceCube5, sized 1000 to 3000
                        // in both dimensions. The floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

              /* 44 level - Отчаливаем от Красного Парохода */
            new Level{kmLength=10, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=43,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="DoorPit", state=0, normalizedOccurs = new[] { 0.1f }, minHeight=5550, maxHeight=5550, minWidth=5550, maxWidth=5550},
                    new LevelRandoms{type="DoorPit", state=0, normalizedOccurs = new[] { 0.7f }, minHeight=3550, maxHeight=3050, minWidth=3550, maxWidth=3050},
                    new LevelRandoms{type="BasicBlock", state=0, chance = 0.5f, minHeight = 500, maxHeight = 3000, minWidth = 300, maxWidth=3000},
                    new LevelRandoms{type="SawBlock", state=0, chance = 0.2f, minHeight = 250, maxHeight = 550, minWidth = 1050, maxWidth=3050},
                    new LevelRandoms{type="SawBlock", state=1, chance = 0.3f, minHeight = 250, maxHeight = 3550, minWidth = 350, maxWidth=1050},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 44 fixes a 5550-square DoorPit at 0.1 and a second DoorPit at 0.7.
                        // Chance weights are BasicBlock 0.5 and two SawBlocks at 0.2 and 0.3. The
                        // SawBlocks differ in state and shape: one is wide and low (1050 to 3050
                        // by 250 to 550), the other narrow and tall (350 to 1050 by 250 to 3550).
                        // The floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

             /*  45 level - Конвейер Монгольфьеров */
            new Level{kmLength=8, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=44,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="Conveyor", state=0, normalizedOccurs = new[] { 0.5f }, minHeight=6000, maxHeight=6000, minWidth=6000, maxWidth=6000},
                    new LevelRandoms{type="BlockAngle", state=1, chance = 0.5f, minHeight = 250, maxHeight = 1550, minWidth = 1050, maxWidth=3050},
                    new LevelRandoms{type="BlockAngle", state=0, chance = 0.5f, minHeight = 250, maxHeight = 1550, minWidth = 1050, maxWidth=3050},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 45 is 8 long, with a 6000-square Conveyor at 0.5, larger than the
                        // 4000 one in level 6. BlockAngle entries in states 1 and 0 split the
                        // chance weight 0.5 each. The floating FlyingCube2 has chance 0.7, a 6000
                        // by 400 shape and Y 2 to 10.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="FlyingCube2", chance = 0.7f, state=0, blockWidthCount=1, minY=2, maxY=10, minHeight=6000, maxHeight =6000, minWidth = 400, maxWidth=400, minRotate=0, maxRotate=100},

                        }
                    },
                } },

             /* 46 level - Шатающиеся Углы */
           new Level{kmLength=12, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=45,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="DeathBlock", chance=1, state=1, minHeight=750, maxHeight=2750, minWidth=250, maxWidth=850},
                    new LevelRandoms{type="DeathBlock", normalizedOccurs = new[] { 0.5f }, state=1, minHeight=550, maxHeight=550, minWidth=3050, maxWidth=3050},
                    new LevelRandoms{type="DeathBlock", normalizedOccurs = new[] { 0.50001f }, state=1, minHeight=550, maxHeight=550, minWidth=250, maxWidth=250},
                    new LevelRandoms{type="DeathBlock", normalizedOccurs = new[] { 0.49999f }, state=1, minHeight=550, maxHeight=550, minWidth=250, maxWidth=250},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 46 gives DeathBlock state 1 the whole chance weight. It then fixes
                        // a 3050-wide DeathBlock at 0.5 between 250-wide ones at 0.49999 and
                        // 0.50001. The floating layer pairs a FlyingWhite chance entry of 0.5 with
                        // a second FlyingWhite synced to 0.5, the position of the wide DeathBlock.
                        // That second one sits at Y 0, is 600 wide and has a rotation range of 0
                        // to 0.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="FlyingWhite", chance=0.5f, state=1, blockWidthCount=1, minY=0, maxY=25, minHeight=100, maxHeight = 100, minWidth = 400, maxWidth=400, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingWhite", syncOccurs = new[] {0.5f}, state=1, blockWidthCount=1, minY=0, maxY=0, minHeight=100, maxHeight = 100, minWidth = 600, maxWidth=600, minRotate=0, maxRotate=0},

                        }
                    },
                } },

             /* 47 level - Пельмени Атака */
            new Level{kmLength=15, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=46,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="WallBlock4", state=1, normalizedOccurs = new[] { 0.1f }, minHeight=250, maxHeight = 250, minWidth = 3050, maxWidth=3050},
                    new LevelRandoms{type="WallBlock4", state=1, normalizedOccurs = new[] { 0.3f }, minHeight=250, maxHeight = 250, minWidth = 3050, maxWidth=3050},
                    new LevelRandoms{type="WallBlock4", state=1, normalizedOccurs = new[] { 0.5f }, minHeight=250, maxHeight = 250, minWidth = 6050, maxWidth=6050},
                    new LevelRandoms{type="WallBlock4", state=1, normalizedOccurs = new[] { 0.7f }, minHeight=250, maxHeight = 250, minWidth = 3050, maxWidth=3050},
                    new LevelRandoms{type="WallBlock4", state=1, normalizedOccurs = new[] { 0.9f }, minHeight=250, maxHeight = 250, minWidth = 3050, maxWidth=3050},
                    new LevelRandoms{type="WallBlock4", state=0, chance=1f, minHeight=250, maxHeight = 4050, minWidth = 550, maxWidth=1850},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 47 sets five flat WallBlock4 entries, 250 tall, at 0.1, 0.3, 0.5,
                        // 0.7 and 0.9. The one at 0.5 is 6050 wide and the rest are 3050. Another
                        // WallBlock4, in state 0, takes chance 1 with heights up to 4050. The
                        // floating layer is empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

             /* 48 level - Об угол Дверей */
            new Level{kmLength=15, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=47,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="RotationDoor", state=0, normalizedOccurs = new[] { 0.15f }, minHeight=6050, maxHeight=6050, minWidth=6050, maxWidth=6050},
                    new LevelRandoms{type="Block", chance=0.75f, state=8, minHeight=550, maxHeight = 2550, minWidth = 550, maxWidth=950},
                    new LevelRandoms{type="RotationDoor", chance=0.25f, state=0, minHeight=4050, maxHeight = 4050, minWidth = 4050, maxWidth=4050},
                    new LevelRandoms{type="RotationDoor", normalizedOccurs = new[] { 0.5f }, state=0, minHeight=8050, maxHeight = 8050, minWidth = 8050, maxWidth=8050},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 48 fixes RotationDoor entries at 0.15 (a 6050 square) and 0.5 (an
                        // 8050 square). RotationDoor also appears as a 4050-square chance entry at
                        // 0.25, with the other 0.75 going to Block state 8. The floating layer is
                        // empty.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

             /* 49 level - Мой дом */
            new Level{kmLength=15, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=48,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="Block", chance=0.5f, state=1, minHeight=150, maxHeight = 2550, minWidth = 150, maxWidth=950},
                    new LevelRandoms{type="DeathBlock", chance=0.25f, state=1, minHeight=150, maxHeight = 2550, minWidth = 150, maxWidth=950},
                    new LevelRandoms{type="Bank", state=1, chance=0.25f, minHeight=150, maxHeight = 2550, minWidth = 950, maxWidth=2950},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 49 splits its chance weight into Block state 1 at 0.5, DeathBlock
                        // at 0.25 and Bank at 0.25, all allowing heights from 150. The floating
                        // GlowingBall has blockWidthCount 3, the largest in the file, with chance
                        // 0.5 and Y 0 to 25.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="GlowingBall", chance=0.5f, state=1, blockWidthCount=3, minY=0, maxY=25, minHeight=400, maxHeight = 400, minWidth = 400, maxWidth=400, minRotate=0, maxRotate=100},
                        }
                    },
                } },

              /* 50 level - Туннель побега */
            new Level{kmLength=30, flagMinHeight=2550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=10, envId=49,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=2550, maxHeight = 2550, minWidth=550, maxWidth=950},
                    new LevelRandoms{type="ColoredBlock", state=1, chance=1, minHeight=150, maxHeight=2550, minWidth=150, maxWidth=950},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 50 is the longest level, with kmLength 30, and sets
                        // deathFloorHeight 10. Its Block is rolled once from 0.1 to 0.9 at a fixed
                        // height of 2550, and ColoredBlock state 1 takes all of the chance weight.
                        // The floating SpeedArrow has chance 1, state 1, Y 10 to 15, height 800 to
                        // 3800 and a rotation range of 0 to 0.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="SpeedArrow", chance=1, state=1, blockWidthCount=1, minY=10, maxY=15, minHeight=800, maxHeight = 3800, minWidth = 600, maxWidth=600, minRotate=0, maxRotate=0},
                        }
                    },
                } },

             /* 51 level - Уровень теневого клона */
            new Level{kmLength=15, flagMinHeight=550,flagMaxHeight=2250, flagMinWidth=400, flagMaxWidth=400, deathFloorHeight=0, envId=50,
                levelRandoms = new LevelRandoms[] { new LevelRandoms{type="Block", state=7, normalizedOccurs = new[] { Random.Range(0.1f, 0.9f) }, minHeight=550,maxHeight=550,minWidth=550,maxWidth=950},
                    new LevelRandoms{type="Roger", state=0 , normalizedOccurs = new[] { 0.5f }, minHeight=5000, maxHeight=5000, minWidth=5000, maxWidth=5000},
                    new LevelRandoms{type="BasicBlock", state=1 , normalizedOccurs = new[] { 0.4999f }, minHeight=350, maxHeight=350, minWidth=1750, maxWidth=1750},
                    new LevelRandoms{type="BasicBlock", state=1, normalizedOccurs = new[] { 0.500001f }, minHeight=350, maxHeight=350, minWidth=1750, maxWidth=1750},
                    new LevelRandoms{type="Roger", state=0 , chance = 0.2f, minHeight = 1000, maxHeight = 1000, minWidth = 1000, maxWidth=1000},
                    new LevelRandoms{type="Roger", state=0 , chance = 0.1f, minHeight = 1500, maxHeight = 1500, minWidth = 1500, maxWidth=1500},
                    new LevelRandoms{type="BasicBlock", chance=0.4f, state=1, minHeight=550, maxHeight = 1500, minWidth = 750, maxWidth=2350},
                    new LevelRandoms{type="Column", chance=0.3f, state=0 , minHeight = 800, maxHeight = 800, minWidth = 800, maxWidth=800},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Level 51 centres a 5000-square Roger at 0.5, with 1750-wide BasicBlocks
                        // at 0.4999 and 0.500001, the same offsets as level 40. Chance weights are
                        // Roger at 0.2 and 0.1 in 1000 and 1500 squares, BasicBlock at 0.4 and
                        // Column at 0.3. Its floating layer has no entries.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    }
                } } };
        // gameStoryFull receives the array reference itself, so it and fullLevels name the same 51
        // entries. The assignment runs only after every initialiser, including each Random.Range
        // call, has finished. Because the static constructor completes before any other code can
        // read a static member, no reader sees a half-built list.
        gameStoryFull = fullLevels;

        /* 6 Level Story - Статическая История На 6 уровней */
        var demoLevels = new[] {
            /* 1 level - Мастерим */
            new Level{kmLength=12, deathFloorHeight=0, envId=0, flagMinHeight=3950, flagMaxHeight=3950, flagMinWidth=2200, flagMaxWidth=2200,
                levelRandoms = new LevelRandoms[] {
                    new LevelRandoms{type="WhiteBlock", chance=0.5f, state=8, minHeight=550, maxHeight=1450, minWidth=850, maxWidth=1350},
                    new LevelRandoms{type="ColoredBlock", state=1, chance=0.25f, minHeight=1250, maxHeight=1850, minWidth=850, maxWidth=1350 },
                    new LevelRandoms{type="ColoredBlock", state=0, chance=0.25f, minHeight=1250, maxHeight=1850, minWidth=850, maxWidth=1350 },
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.65f }, state=7, minHeight=750,maxHeight=750,minWidth=1250,maxWidth=1250},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.7f }, state=7, minHeight=950,maxHeight=950,minWidth=750,maxWidth=750},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.70001f }, state=8, minHeight=4250,maxHeight=4250,minWidth=1050,maxWidth=1050},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.75f }, state=7, minHeight=750,maxHeight=750,minWidth=1550,maxWidth=1550},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.750001f }, state=8, minHeight=5250,maxHeight=5250,minWidth=1050,maxWidth=1050},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // demoLevels builds a separate six-level list from its own new objects, so
                        // changing a demo entry never touches the matching full-list entry. Its
                        // Random.Range calls also roll independently of the full list's calls. The
                        // element type is inferred from new Level entries, so the array is Level[]
                        // as before. Demo level 1 matches full level 1 entry for entry, except
                        // that kmLength is 12 instead of 10.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

            /* 2 level - Клонируем */
            new Level{kmLength=15, deathFloorHeight=0, envId=1, flagMinHeight=2950, flagMaxHeight=2950, flagMinWidth=1800, flagMaxWidth=1800,
                levelRandoms = new LevelRandoms[] {
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { 0.15f }, state=7, minHeight=750,maxHeight=750,minWidth=1250,maxWidth=1250},
                    new LevelRandoms{type="Block",normalizedOccurs = new[] { 0.75f }, state=7, minHeight=750,maxHeight=750,minWidth=1550,maxWidth=1550},
                    new LevelRandoms{type="Block", chance=0.3f, state=8, minHeight=1050,maxHeight=2050,minWidth=700,maxWidth=1500},
                    new LevelRandoms{type="WhiteBlock", chance=0.7f, state=0, minHeight=950,maxHeight=3050,minWidth=750,maxWidth=1550},
                    new LevelRandoms{type="RuffGround", normalizedOccurs = new[] { 0.1f }, state=2, minHeight=7550,maxHeight=7550,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="RuffGround", normalizedOccurs = new[] { 0.3f }, state=3, minHeight=7550,maxHeight=7550,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="RuffGround", normalizedOccurs = new[] { 0.5f }, state=2, minHeight=4550,maxHeight=4550,minWidth=5950,maxWidth=5950},
                    new LevelRandoms{type="RuffGround", normalizedOccurs = new[] { 0.7f }, state=2, minHeight=7550,maxHeight=7550,minWidth=1350,maxWidth=1350},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Demo level 2 repeats full level 2's ground list and empty floating list,
                        // including the RuffGround run at 0.1, 0.3, 0.5 and 0.7, with kmLength 15
                        // instead of 12.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

            /* 3 level - Солнце и Ветер в Грозу */
            new Level{kmLength=18, envId=2, flagMinHeight=2950, flagMaxHeight=2950, flagMinWidth=2200, flagMaxWidth=2200,
                levelRandoms = new LevelRandoms[] {
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=750,maxHeight=1550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=750,maxHeight=2550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="IceCube2", normalizedOccurs = new[] { 0.7f }, state=1, minHeight=4000, maxHeight=4000, minWidth=2000, maxWidth=2000},
                    new LevelRandoms{type="IceCube2",  normalizedOccurs = new[] { 0.2f }, state=1, minHeight=4000, maxHeight=4000, minWidth=1000, maxWidth=1000},
                    new LevelRandoms{type="ColoredBlock", chance=1, state=0, minHeight=450, maxHeight=3750, minWidth=850, maxWidth=1550},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Demo level 3 runs 18 long instead of 12. Its floating list uses
                        // FlyingCube with chance 0.25 where the full level uses FlyingCube2 with
                        // 0.3, so the floating chances here total 0.45. The ground list, including
                        // both Random.Range Block windows, matches full level 3, but the rolls are
                        // separate draws.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="SpeedArrowUP", chance=0.2f, state=0, blockWidthCount=1, minY=5, maxY=5, minHeight=1500, maxHeight = 1500, minWidth = 300, maxWidth=300, minRotate=0, maxRotate=100},
                            new LevelFloatingRandoms {type="FlyingCube", chance=0.25f, state=0, blockWidthCount=1, minY=5, maxY=10, minHeight=450, maxHeight = 450, minWidth = 450, maxWidth=450, minRotate=0, maxRotate=100},
                        }
                    },
                } },

            /* 4 level - Луна, Облака и Солнце Завистливо роняло Искры */
            new Level{kmLength=14, envId=3, flagMinHeight=1550, flagMaxHeight=1550, flagMinWidth=1500, flagMaxWidth=1500,
                levelRandoms = new LevelRandoms[] {new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=750,maxHeight=3550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="Block",normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=750,maxHeight=3550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.199999f }, minHeight=1986,maxHeight=1986,minWidth=1550,maxWidth=1550},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.3999999f }, minHeight=4100,maxHeight=4100,minWidth=850,maxWidth=850},
                    new LevelRandoms{type="Passage", state=0, normalizedOccurs = new[] {  0.4f }, minHeight=4500,maxHeight=4500,minWidth=4500,maxWidth=4500},
                    new LevelRandoms{type="ColoredBlock", state=1, normalizedOccurs = new[] {  0.4000001f }, minHeight=6493,maxHeight=6493,minWidth=2850,maxWidth=2850},
                    new LevelRandoms{type="BasicBlock", chance=0.25f, state=0, minHeight=4050,maxHeight=4050,minWidth=800, maxWidth=850},
                    new LevelRandoms{type="Bank", chance=0.25f, state=0, minHeight=350,maxHeight=1750,minWidth=1050,maxWidth=4050},
                    new LevelRandoms{type="ColoredBlock", chance=0.5f, state=1, minHeight=750,maxHeight=3050,minWidth=550,maxWidth=1750},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Demo level 4 keeps full level 4's ColoredBlock at 0.199999 and the
                        // 0.3999999 to 0.4000001 ColoredBlock and Passage cluster. It drops the
                        // clusters at 0.1 and 0.9. Its Blocks use the 0.1 to 0.4 and 0.6 to 0.9
                        // windows with heights from 750 to 3550, instead of 0.2 to 0.3 and 0.6 to
                        // 0.8. Chance weights become BasicBlock 0.25, Bank 0.25 and ColoredBlock
                        // 0.5. kmLength is 14.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

            /* 5 level - Доктор Квадранго */
            new Level{kmLength=10, envId=4, flagMinHeight=2550, flagMaxHeight=2550, flagMinWidth=2500, flagMaxWidth=2500,
                levelRandoms = new LevelRandoms[] {
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=750,maxHeight=1050,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=750,maxHeight=1050,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="RedDown", state=0, normalizedOccurs = new[] { 0.55f }, minHeight=1050,maxHeight=1050,minWidth=2550,maxWidth=2550},
                    new LevelRandoms{type="ColoredBlock", chance=0.6f, state=2, minHeight=350,maxHeight=3350,minWidth=500,maxWidth=1000},
                    new LevelRandoms{type="WallBlock3", chance=0.4f, state=1, minHeight=3350,maxHeight=5350,minWidth=500,maxWidth=1000},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Demo level 5 follows full level 5 but leaves out the fixed WallBlock3 at
                        // 0.2. It keeps the RedDown at 0.55 and the same ColoredBlock 0.6 and
                        // WallBlock3 0.4 weights, and runs 10 long instead of 8.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                        }
                    },
                } },

            /* 6 level - Голограмма кошныша и ловушки */
            new Level{kmLength=13, envId=5, flagMinHeight=4050, flagMaxHeight=4050, flagMinWidth=3000, flagMaxWidth=3000,
                levelRandoms = new LevelRandoms[] {
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.1f, 0.4f) }, state=7, minHeight=750,maxHeight=2550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="Block", normalizedOccurs = new[] { Random.Range(0.6f, 0.9f) }, state=7, minHeight=750,maxHeight=2550,minWidth=950,maxWidth=950},
                    new LevelRandoms{type="Bank", chance=0.1f, state=0, minHeight=450,maxHeight=1750,minWidth=1050,maxWidth=3050},
                    new LevelRandoms{type="BasicBlock", chance=0.3f, state=0, minHeight=950,maxHeight=4050,minWidth=600,maxWidth=1500},
                    new LevelRandoms{type="Block", chance=0.2f, state=8, minHeight=450,maxHeight=2050,minWidth=300,maxWidth=1000},
                    new LevelRandoms{type="WhiteBlock", chance=0.4f, state=1, minHeight=450,maxHeight=1050,minWidth=950, maxWidth=1350},
                    new LevelRandoms{type="WhiteBlock", normalizedOccurs = new[] { 0.5f }, state=1, minHeight=3550,maxHeight=3550,minWidth=1350,maxWidth=1350},
                    new LevelRandoms{type="Conveyor", state=0, normalizedOccurs = new[] { 0.55f }, minHeight=4000,maxHeight=4000,minWidth=4000,maxWidth=4000},
                    new LevelRandoms{type="BasicBlock", state=0, normalizedOccurs = new[] { 0.5499999f }, minHeight=400,maxHeight=400,minWidth=800, maxWidth=800},
                    new LevelRandoms{type="BasicBlock", state=0, normalizedOccurs = new[] { 0.55001f }, minHeight=400,maxHeight=400,minWidth=800, maxWidth=800},
                },
                /* flying */
                levelFloatingRandomsLayers = new[] {
                    /* layer 1 */
                    new LevelFloatingRandomsLayers {
                        // Demo level 6 matches full level 6, including the Conveyor cluster around
                        // 0.55 and the SpeedArrow floating entry with chance 0.15, with kmLength
                        // 13 instead of 12.
                        height = 1,
                        levelFloatingRandoms = new LevelFloatingRandoms[] {
                            new LevelFloatingRandoms {type="SpeedArrow", chance=0.15f, state=0, blockWidthCount=1, minY=5, maxY=5, minHeight=1500, maxHeight = 1500, minWidth = 300, maxWidth=300, minRotate=0, maxRotate=100},
                        }
                    },
                } },
        };
        // gameStoryDemo is assigned last, once both arrays are complete, and, like gameStoryFull,
        // it holds the array reference rather than a copy.
        gameStoryDemo = demoLevels;
    }
}
