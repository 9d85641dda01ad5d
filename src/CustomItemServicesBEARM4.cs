/*
 * Adds three new items when the server loads, each made by cloning an existing item template: an
 * upper receiver and two magazines. Each class is a dependency-injection singleton implementing
 * IOnLoad, so the host calls its OnLoad. OnLoad fills a NewItemFromCloneDetails with a clone
 * source, a fixed new id, parent ids, prices and English text, then attaches an override object
 * for slots or cartridges and passes the whole thing to CustomItemService.CreateItemFromClone. The
 * three classes share no state beyond the injected service, and none reads what another produces.
 * Every id is a hard-coded string, so a changed id must be changed everywhere it is repeated.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Common;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.DI.Annotations;

namespace _ObreNex
{
    /// <summary>
    /// Registered as a singleton with the same TypePriority as the two magazine classes below. That
    /// value places these hooks in the host's load sequence, and nothing here ranks the three
    /// against one another.
    /// </summary>
    [Injectable(InjectionType.Singleton, TypePriority = 400001)]
    public class CustomItemServiceBEARM4UR : IOnLoad
    {
        /// <summary>
        /// Set once in the constructor and used by OnLoad. It is the only state the class holds.
        /// </summary>
        private readonly CustomItemService _customItemService;

        /// <summary>
        /// Both arguments come from the container, and only the item service is kept in a field.
        /// </summary>
        public CustomItemServiceBEARM4UR(
            ISptLogger<CustomItemServiceBEARM4UR> logger,
            CustomItemService customItemService
        )
        {
            _customItemService = customItemService;
        }

        /// <summary>
        /// Builds the receiver's clone description in two steps, then registers it with one call.
        /// The first step sets identity, prices and text, and the second sets the slot overrides.
        /// The whole body runs synchronously.
        /// </summary>
        public Task OnLoad()
        {
            // NewId is the id the new item will carry, and it is repeated as Parent in all four
            // slots below, so changing it here means changing those four strings too. ParentId and
            // HandbookParentId are separate values set independently of each other. Flea and
            // handbook prices are both 10000 roubles, and only an "en" locale entry is supplied.
            var bearM4UpperCloneDetails = new NewItemFromCloneDetails
            {
                ItemTplToClone = ItemTpl.RECEIVER_AR15_NOVESKE_GEN3_556X45_UPPER,
                ParentId = "55818a304bdc2db5418b457d",
                NewId = "68ffec40f5d3ce799350d74d",
                FleaPriceRoubles = 10000D,
                HandbookPriceRoubles = 10000D,
                HandbookParentId = "5b5f764186f77447ec5d7714",
                Locales = new Dictionary<string, LocaleDetails>
                {
                    {
                        "en",
                        new LocaleDetails
                        {
                            Name = "M4 7.62x39mm Upper Receiver",
                            ShortName = "B M4UR",
                            Description =
                                "A M4 7.62x39mm Upper Receiver.",
                        }
                    },
                },
            };

            // The override object sets only Slots, so the slot set is the only property this code
            // asks to change on the clone. Each of the four slots names the new item as Parent,
            // uses the same Prototype, and carries one SlotFilter. That filter's HashSet lists the
            // item ids allowed in the slot, and a repeated id collapses into a single entry.
            bearM4UpperCloneDetails.OverrideProperties = new TemplateItemProperties()
            {
                Slots = new HashSet<Slot>
                {
                    new Slot
                    {
                        // Required is false, so the receiver counts as complete with nothing
                        // mounted here. The four slot Ids differ only in their last character and
                        // must stay distinct from one another within this item.
                        Name = "mod_scope",
                        Id = "63f5ed14534b2c3d5479a678",
                        Parent = "68ffec40f5d3ce799350d74d",
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d30c4c4bdc2db4468b457e",
                        Properties = new SlotProperties
                        {
                            Filters = new List<SlotFilter>
                            {
                                new SlotFilter
                                {
                                    // Item ids allowed in the scope slot. Adding an id here lets
                                    // that item mount on the receiver, and removing one stops it
                                    // from fitting. Each string literal becomes a MongoId as it is
                                    // added to the set.
                                    Filter = new HashSet<MongoId>
                                    {
                                        "57ac965c24597706be5f975c",
                                        "57aca93d2459771f2c7e26db",
                                        "544a3f024bdc2d1d388b4568",
                                        "544a3a774bdc2d3a388b4567",
                                        "5d2dc3e548f035404a1a4798",
                                        "57adff4f24597737f373b6e6",
                                        "5c0517910db83400232ffee5",
                                        "591c4efa86f7741030027726",
                                        "570fd79bd2720bc7458b4583",
                                        "570fd6c2d2720bc6458b457f",
                                        "558022b54bdc2dac148b458d",
                                        "5c07dd120db834001c39092d",
                                        "5c0a2cec0db834001b7ce47d",
                                        "58491f3324597764bc48fa02",
                                        "584924ec24597768f12ae244",
                                        "5b30b0dc5acfc400153b7124",
                                        "6165ac8c290d254f5e6b2f6c",
                                        "60a23797a37c940de7062d02",
                                        "5d2da1e948f035477b1ce2ba",
                                        "5c0505e00db834001b735073",
                                        "609a63b6e2ff132951242d09",
                                        "584984812459776a704a82a6",
                                        "59f9d81586f7744c7506ee62",
                                        "570fd721d2720bc5458b4596",
                                        "57ae0171245977343c27bfcf",
                                        "5dfe6104585a0c3e995c7b82",
                                        "544a3d0a4bdc2d1b388b4567",
                                        "5d1b5e94d7ad1a2b865a96b0",
                                        "609bab8b455afd752b2e6138",
                                        "58d39d3d86f77445bb794ae7",
                                        "616554fe50224f204c1da2aa",
                                        "5c7d55f52e221644f31bff6a",
                                        "616584766ef05c2ce828ef57",
                                        "5b3b6dc75acfc47a8773fb1e",
                                        "615d8d878004cc50514c3233",
                                        "5b2389515acfc4771e1be0c0",
                                        "577d128124597739d65d0e56",
                                        "618b9643526131765025ab35",
                                        "618bab21526131765025ab3f",
                                        "5c86592b2e2216000e69e77c",
                                        "5a37ca54c4a282000d72296a",
                                        "5d0a29fed7ad1a002769ad08",
                                        "5c064c400db834001d23f468",
                                        "58d2664f86f7747fec5834f6",
                                        "57c69dd424597774c03b7bbc",
                                        "5b3b99265acfc4704b4a1afb",
                                        "5aa66a9be5b5b0214e506e89",
                                        "5aa66c72e5b5b00016327c93",
                                        "5c1cdd302e221602b3137250",
                                        "61714b2467085e45ef140b2c",
                                        "6171407e50224f204c1da3c5",
                                        "61713cc4d8e3106d9806c109",
                                        "5b31163c5acfc400153b71cb",
                                        "5a33b652c4a28232996e407c",
                                        "5a33b2c9c4a282000c5a9511",
                                        "59db7eed86f77461f8380365",
                                        "5a1ead28fcdbcb001912fa9f",
                                        "5dff77c759400025ea5150cf",
                                        "626bb8532c923541184624b4",
                                        "62811f461d5df4475f46a332",
                                        "63fc449f5bd61c6cf3784a88",
                                        "6477772ea8a38bb2050ed4db",
                                        "6478641c19d732620e045e17",
                                        "64785e7c19d732620e045e15",
                                        "65392f611406374f82152ba5",
                                        "653931da5db71d30ab1d6296",
                                        "655f13e0a246670fb0373245",
                                        "6567e751a715f85433025998",
                                        "6761759e7ee06333f108bf86",
                                        "67641a851b2899700609901a",
                                        "5f2aa49f9b44de6b1b4e68d4"
                                    }
                                }
                            }
                        },
                    },
                    new Slot
                    {
                        Name = "mod_barrel",
                        Id = "63f5ed14534b2c3d5479a679",
                        Parent = "68ffec40f5d3ce799350d74d",
                        Required = true,
                        MergeSlotWithChildren = false,
                        Prototype = "55d30c4c4bdc2db4468b457e",
                        Properties = new SlotProperties
                        {
                            Filters = new List<SlotFilter>
                            {
                                new SlotFilter
                                {
                                    // Unlike the scope slot, the barrel slot is Required, so a
                                    // build on this receiver needs one of these fifteen ids
                                    // mounted. Keep at least one entry, or no part can fill a
                                    // required slot.
                                    Filter = new HashSet<MongoId>
                                    {
                                        "5df917564a9f347bc92edca3",
                                        "5dfa397fb11454561e39246c",
                                        "5a34fae7c4a2826c6e06d760",
                                        "5a34f7f1c4a2826c6e06d75d",
                                        "5fbbfabed5cb881a7363194e",
                                        "5fbbfacda56d053a3543f799",
                                        "67614994e889e1972605d6bb",
                                        "676149a3e2cf1419500357eb",
                                        "5c5db5852e2216003a0fe71a",
                                        "5c5db5962e2216000e5e46eb",
                                        "58aeaaa886f7744fc1560f81",
                                        "5894a2c386f77427140b8342",
                                        "5c5db5b82e2216003a0fe71d",
                                        "5c5db5c62e22160012542255",
                                        "5bfebc250db834001a6694e1"
                                    }
                                }
                            }
                        },
                    },
                    new Slot
                    {
                        Name = "mod_handguard",
                        Id = "63f5ed14534b2c3d5479a67a",
                        Parent = "68ffec40f5d3ce799350d74d",
                        Required = true,
                        MergeSlotWithChildren = false,
                        Prototype = "55d30c4c4bdc2db4468b457e",
                        Properties = new SlotProperties
                        {
                            Filters = new List<SlotFilter>
                            {
                                new SlotFilter
                                {
                                    // The handguard slot is also Required and accepts these 32
                                    // ids. As with the barrel, an empty set would leave a required
                                    // slot with nothing that fits it.
                                    Filter = new HashSet<MongoId>
                                    {
                                        "5c0e2f5cd174af02a012cfc9",
                                        "619b5db699fb192e7430664f",
                                        "5b2cfa535acfc432ff4db7a0",
                                        "5ae30db85acfc408fb139a05",
                                        "55d459824bdc2d892f8b4573",
                                        "5d122e7bd7ad1a07102d6d7f",
                                        "5d123102d7ad1a004e475fe5",
                                        "5d4405f0a4b9361e6a4e6bd9",
                                        "5c78f2792e221600106f4683",
                                        "5c78f26f2e221601da3581d1",
                                        "5c78f2492e221600114c9f04",
                                        "5c78f2612e221600114c9f0d",
                                        "6034e3e20ddce744014cb878",
                                        "6034e3d953a60014f970617b",
                                        "6034e3cb0ddce744014cb870",
                                        "5d00e0cbd7ad1a6c6566a42d",
                                        "5d00f63bd7ad1a59283b1c1e",
                                        "6087e0336d0bd7580617bb7a",
                                        "595cfa8b86f77427437e845b",
                                        "595cf16b86f77427440c32e2",
                                        "63888bbd28e5cc32cc09d2b6",
                                        "63f4ba71f31d4a33b87bd046",
                                        "640b20359ab20e15ee445fa9",
                                        "647de824196bf69818044c93",
                                        "6065881d1246154cad35d637",
                                        "6065880c132d4d12c81fd8da",
                                        "5df916dfbb49d91fb446d6b9",
                                        "5f6336bbda967c74a42e9932",
                                        "5d00ede1d7ad1a0940739a76",
                                        "5d00ef6dd7ad1a0940739b16",
                                        "5a329052c4a28200741e22d3",
                                        "649ec127c93611967b034957"
                                    }
                                }
                            }
                        },
                    },
                    new Slot
                    {
                        Name = "mod_sight_rear",
                        Id = "63f5ed14534b2c3d5479a67b",
                        Parent = "68ffec40f5d3ce799350d74d",
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d30c4c4bdc2db4468b457e",
                        Properties = new SlotProperties
                        {
                            Filters = new List<SlotFilter>
                            {
                                new SlotFilter
                                {
                                    // The rear sight slot is optional, like the scope slot, and
                                    // allows these twelve ids. The trailing comma after the last
                                    // entry is legal in a C# collection initializer and adds no
                                    // element.
                                    Filter = new HashSet<MongoId>
                                    {
                                        "5bb20e49d4351e3bac1212de",
                                        "5ba26b17d4351e00367f9bdd",
                                        "5dfa3d7ac41b2312ea33362a",
                                        "5c1780312e221602b66cc189",
                                        "5fb6564947ce63734e3fa1da",
                                        "5bc09a18d4351e003562b68e",
                                        "5c18b9192e2216398b5a8104",
                                        "5fc0fa957283c4046c58147e",
                                        "5894a81786f77427140b8347",
                                        "55d5f46a4bdc2d1b198b4567",
                                        "5ae30bad5acfc400185c2dc4",
                                        "5649a2464bdc2d91118b45a8",
                                    }
                                }
                            }
                        }
                    }
                }
            };

            // This call comes after OverrideProperties is assigned so the slot overrides are part
            // of the details the service receives.
            _customItemService.CreateItemFromClone(bearM4UpperCloneDetails);
            // Nothing is awaited, so an already completed Task satisfies the Task-returning
            // IOnLoad signature.
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Uses the same singleton registration and priority as the receiver class, and this one adds a
    /// 30-round magazine.
    /// </summary>
    [Injectable(InjectionType.Singleton, TypePriority = 400001)]
    public class CustomItemServiceBEARM4SmallMag : IOnLoad
    {
        /// <summary>
        /// Holds the injected service for OnLoad and is the class's only state.
        /// </summary>
        private readonly CustomItemService _customItemService;

        /// <summary>
        /// Like the receiver's constructor, it keeps only the item service from its two injected
        /// arguments.
        /// </summary>
        public CustomItemServiceBEARM4SmallMag(
            ISptLogger<CustomItemServiceBEARM4SmallMag> logger,
            CustomItemService customItemService
        )
        {
            _customItemService = customItemService;
        }

        /// <summary>
        /// Follows the same two-step shape as the receiver's OnLoad, but the override object fills
        /// Cartridges instead of Slots.
        /// </summary>
        public Task OnLoad()
        {
            // Clones the template named by ItemTpl.MAGAZINE_556X45_GEN_M3_WINDOW_30RND under its
            // own NewId, with flea and handbook prices both at 5000 roubles. ParentId and
            // HandbookParentId hold the same strings as in the drum class below, so both magazines
            // sit under the same parents.
            var bearM4SmallMagCloneDetails = new NewItemFromCloneDetails
            {
                ItemTplToClone = ItemTpl.MAGAZINE_556X45_GEN_M3_WINDOW_30RND,
                ParentId = "5448bc234bdc2d3c308b4569",
                NewId = "698fce89403a9a71db04ed95",
                FleaPriceRoubles = 5000D,
                HandbookPriceRoubles = 5000D,
                HandbookParentId = "5b5f754a86f774094242f19b",
                Locales = new Dictionary<string, LocaleDetails>
                {
                    {
                        "en",
                        new LocaleDetails
                        {
                            Name = "AR-15 7.62x39mm 30-Round PMAG",
                            ShortName = "BEARPMag",
                            Description =
                                "A AR-15 Style 30-round PMAG with a window to improve checking speed of the 7.62x39mm cartridges that can fit within.",
                        }
                    },
                },
            };

            // Only Cartridges is set, and it holds a single slot. Its MaxCount of 30 is the number
            // of rounds the magazine takes, matching the 30 in its English name.
            bearM4SmallMagCloneDetails.OverrideProperties = new TemplateItemProperties()
            {
                Cartridges = new HashSet<Slot>
                {
                    new Slot
                    {
                        // The slot Name is "cartridges", and its Prototype is the same string used
                        // by the drum's cartridges slot. Id and Parent are fixed values kept
                        // exactly as written.
                        Name = "cartridges",
                        Id = "57487b732459771f613b6651",
                        Parent = "55802d5f4bdc2dac148b458e",
                        MaxCount = 30,
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261",
                        Properties = new SlotProperties
                        {
                            Filters = new List<SlotFilter>
                            {
                                new SlotFilter
                                {
                                    // Cartridge ids this magazine accepts. The set matches the
                                    // drum's set entry for entry, so adding or removing a round
                                    // type in only one of them makes the two magazines accept
                                    // different ammunition.
                                    Filter = new HashSet<MongoId>
                                    {
                                        "59e0d99486f7744a32234762",
                                        "59e4d3d286f774176a36250a",
                                        "5656d7c34bdc2d9d198b4587",
                                        "59e4cf5286f7741778269d8a",
                                        "59e4d24686f7741776641ac7",
                                        "601aa3d2b2bcb34913271e6d",
                                        "64b7af5a8532cf95ee0a0dbd",
                                        "64b7af434b75259c590fa893",
                                        "64b7af734b75259c590fa895"
                                    }
                                }
                            }
                        },
                    },
                },
            };

            // Hands the finished description to the service only after the cartridge override has
            // been attached.
            _customItemService.CreateItemFromClone(bearM4SmallMagCloneDetails);
            // No asynchronous work is done, so the completed task is returned straight away.
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The third loader has the same singleton registration and priority, and it registers a
    /// 100-round drum.
    /// </summary>
    [Injectable(InjectionType.Singleton, TypePriority = 400001)]
    public class CustomItemServiceBEARM4LargeMag : IOnLoad
    {
        /// <summary>
        /// Holds the injected service for OnLoad.
        /// </summary>
        private readonly CustomItemService _customItemService;

        /// <summary>
        /// Keeps only the item service of the two injected arguments.
        /// </summary>
        public CustomItemServiceBEARM4LargeMag(
            ISptLogger<CustomItemServiceBEARM4LargeMag> logger,
            CustomItemService customItemService
        )
        {
            _customItemService = customItemService;
        }

        /// <summary>
        /// Same structure as the small magazine's OnLoad, differing in clone source, id, prices,
        /// text and MaxCount.
        /// </summary>
        public Task OnLoad()
        {
            // Clones the template named by ItemTpl.MAGAZINE_556X45_AR_CMAG_100RND, with both
            // prices at 11000 roubles. Its NewId must differ from the small magazine's, and the
            // two currently differ only in their last characters.
            var bearM4LargeMagCloneDetails = new NewItemFromCloneDetails
            {
                ItemTplToClone = ItemTpl.MAGAZINE_556X45_AR_CMAG_100RND,
                ParentId = "5448bc234bdc2d3c308b4569",
                NewId = "698fd0b3403a9a71db04ed96",
                FleaPriceRoubles = 11000D,
                HandbookPriceRoubles = 11000D,
                HandbookParentId = "5b5f754a86f774094242f19b",
                Locales = new Dictionary<string, LocaleDetails>
                {
                    {
                        "en",
                        new LocaleDetails
                        {
                            Name = "AR-15 7.62x39mm 100-Round Double Drum",
                            ShortName = "BEARM4Drum",
                            Description =
                                "A AR-15 Style 100-round Double Drum with a revised follower to improve reliability of feeding the 7.62x39mm cartridges that can fit within.",
                        }
                    },
                },
            };
            // As with the small magazine, only Cartridges is overridden, and it holds one slot.
            bearM4LargeMagCloneDetails.OverrideProperties = new TemplateItemProperties()
            {
                Cartridges = new HashSet<Slot>
                {
                    new Slot
                    {
                        // MaxCount 100 sets the drum's capacity, matching the 100 in its English
                        // name. This slot has its own Id and Parent, distinct from the small
                        // magazine's, while Prototype is shared with it.
                        Name = "cartridges",
                        Id = "6761765f1f08ed5e8800b7a8",
                        Parent = "6761765f1f08ed5e8800b7a6",
                        MaxCount = 100,
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261",
                        Properties = new SlotProperties
                        {
                            Filters = new List<SlotFilter>
                            {
                                new SlotFilter
                                {
                                    // This cartridge set is the same nine ids as the small
                                    // magazine's, so edits to accepted rounds normally go into
                                    // both sets.
                                    Filter = new HashSet<MongoId>
                                    {
                                        "59e0d99486f7744a32234762",
                                        "59e4d3d286f774176a36250a",
                                        "5656d7c34bdc2d9d198b4587",
                                        "59e4cf5286f7741778269d8a",
                                        "59e4d24686f7741776641ac7",
                                        "601aa3d2b2bcb34913271e6d",
                                        "64b7af5a8532cf95ee0a0dbd",
                                        "64b7af434b75259c590fa893",
                                        "64b7af734b75259c590fa895"
                                    }
                                }
                            }
                        }
                    },
                },
            };

            // The last of the three registrations in this class set, and it depends on neither of
            // the other two having run first.
            _customItemService.CreateItemFromClone(bearM4LargeMagCloneDetails);
            // Returns a completed task because the registration above is a synchronous call.
            return Task.CompletedTask;
        }
    }
}
