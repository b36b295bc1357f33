/*
 * Stand-in for the game process (dwarfort), which these machines lack. Its process is named
 * dwarfort and, linked -no-pie, it lays out at a fixed low address, with 32-bit pointers and the
 * game's std::string and std::vector layouts, the data that each module reads: creatures,
 * languages and races (Heal), a map with one allocated block and the cursor (Tile Edit), the two
 * code words that Enable Magma Buildings patches, and byte sequences that lookup.xml's patterns
 * find (Lookup).
 *
 *   dwarfort            runs until it is ended; on SIGUSR1 it prints the values modules write.
 *   dwarfort --memory   prints this build's <memory> file (addresses and offsets) and exits.
 */
#include <signal.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

typedef uint32_t ptr32;
#define P(x) ((ptr32)(uintptr_t)(x))

struct string { union { char inline_text[16]; ptr32 text; } data; uint32_t length, capacity; };
struct vector { ptr32 start, end, capacity_end; };
struct creature { struct string first_name; int32_t last_name[7]; int32_t race, language; struct vector health; };
struct language { struct string name; struct vector words; };
struct race { uint32_t flags; struct string singular; };
struct block {
	uint8_t header[0x60];
	uint16_t type[16][16];
	uint32_t designation[16][16], occupancy[16][16];
	uint8_t unknown_0a60[16][16];
	uint32_t pathfinding[16][16];
	uint8_t unknown_0f60[0x200];
	uint16_t unknown_1160[16][16], unknown_1360[16][16], temperature1[16][16], temperature2[16][16];
	uint16_t unknown_1960[16][16], unknown_1b60[16][16];
};

/* Code whose words Enable Magma Buildings patches and whose bytes lookup.xml finds. */
extern const uint8_t enable_magma_forge[2], enable_magma_furnaces[2];
__asm__(".text\n"
	"lookup_code:\n"
	"  .long focused_creature_vector\n"
	"  .byte 0x85, 0xC9, 0x74, 0x1F, 0x8B, 0x41, 0x04\n"
	"  .byte 0x83, 0xF8, 0x05\n"
	"enable_magma_forge: .byte 0x75, 0x0C\n"
	"  .byte 0xB0, 0x01, 0xC3, 0x83, 0xF8, 0x06\n"
	"enable_magma_furnaces: .byte 0x75, 0x0A\n"
	"  .byte 0xB0, 0x01, 0xC3\n");

static char long_word[] = "thunderbearingaxe";
static struct string words[] = {
	{ { "mc" }, 2, 15 }, { { "cat" }, 3, 15 }, { { "ten" }, 3, 15 }, { { "" }, sizeof(long_word) - 1, 31 },
};
static ptr32 word_pointers[4];
struct language languages[1] = { { { { "dwarven" }, 7, 15 } } };
static ptr32 language_pointers[1];
struct race races[2] = { { 0, { { "dwarf" }, 5, 15 } }, { 0, { { "cat" }, 3, 15 } } };
static ptr32 race_pointers[2];
static uint8_t health[3][10] = { { 7, 1, 7, 1, 7, 1, 7, 1, 7, 1 }, { 3, 0, 3, 0, 3, 0 }, { 9, 2, 9, 2 } };
static const int health_parts[3] = { 5, 3, 2 };
struct creature creatures[3] = {
	{ { { "urist" }, 5, 15 }, { 0, 3, -1, -1, -1, -1, -1 }, 0, 0 },
	{ { { "kogan" }, 5, 15 }, { 2, -1, -1, -1, -1, -1, -1 }, 0, 0 },
	{ { { "" }, 0, 15 }, { -1, -1, -1, -1, -1, -1, -1 }, 1, -1 },
};
static ptr32 creature_pointers[3];

struct vector focused_creature_vector, language_vector, race_vector;
int32_t playing_race_index = 0, focused_creature_index = 1;
uint32_t menu_state = 22;

/* A map of 2x2 blocks on 2 levels; only block (1, 0, 1) is allocated. */
static struct block block;
static ptr32 z_blocks[4][2], y_columns[2][2], x_columns[2];
ptr32 map_data;
uint32_t map_x_count = 2, map_y_count = 2, map_z_count = 2;
uint32_t mouse_x = 21, mouse_y = 5, mouse_z = 1;

static void set_vector(struct vector *vector, void *start, size_t size)
{
	vector->start = P(start);
	vector->end = vector->capacity_end = P(start) + (ptr32)size;
}

static void lay_out(void)
{
	int i;
	words[3].data.text = P(long_word);
	for (i = 0; i < 4; i++)
		word_pointers[i] = P(&words[i]);
	set_vector(&languages[0].words, word_pointers, sizeof(word_pointers));
	language_pointers[0] = P(&languages[0]);
	set_vector(&language_vector, language_pointers, sizeof(language_pointers));
	for (i = 0; i < 2; i++)
		race_pointers[i] = P(&races[i]);
	set_vector(&race_vector, race_pointers, sizeof(race_pointers));
	for (i = 0; i < 3; i++) {
		set_vector(&creatures[i].health, health[i], health_parts[i] * 2);
		creature_pointers[i] = P(&creatures[i]);
	}
	set_vector(&focused_creature_vector, creature_pointers, sizeof(creature_pointers));

	z_blocks[2][1] = P(&block);
	for (i = 0; i < 4; i++)
		y_columns[i / 2][i % 2] = P(z_blocks[i]);
	for (i = 0; i < 2; i++)
		x_columns[i] = P(y_columns[i]);
	map_data = P(x_columns);
	block.type[5][5] = 0x01A3;
	block.designation[5][5] = 0x01045103;
	block.occupancy[5][5] = 0x00000021;
	block.unknown_0a60[5][5] = 0x7F;
	block.pathfinding[5][5] = 0x12345678;
	block.unknown_1160[5][5] = 0x1111;
	block.unknown_1360[5][5] = 0x2222;
	block.temperature1[5][5] = 10015;
	block.temperature2[5][5] = 10020;
	block.unknown_1960[5][5] = 0x4444;
	block.unknown_1b60[5][5] = 0x5555;
}

static void print_memory(void)
{
#define A(name, value) printf("\t<address name=\"%s\" value=\"0x%08x\" />\n", name, P(value))
#define O(name, value) printf("\t<offset name=\"%s\" value=\"0x%x\" />\n", name, (unsigned)(value))
	printf("<memory>\n");
	A("focused_creature_vector", &focused_creature_vector);
	A("focused_creature_index", &focused_creature_index);
	A("menu_state", &menu_state);
	A("language_vector", &language_vector);
	A("race_vector", &race_vector);
	A("playing_race_index", &playing_race_index);
	A("map_data", &map_data);
	A("map_x_count", &map_x_count);
	A("map_y_count", &map_y_count);
	A("map_z_count", &map_z_count);
	A("mouse_x", &mouse_x);
	A("mouse_y", &mouse_y);
	A("mouse_z", &mouse_z);
	A("enable_magma_forge", enable_magma_forge);
	A("enable_magma_furnaces", enable_magma_furnaces);
	O("creature_first_name_offset", offsetof(struct creature, first_name));
	O("creature_last_name_offset", offsetof(struct creature, last_name));
	O("creature_race_offset", offsetof(struct creature, race));
	O("creature_language_offset", offsetof(struct creature, language));
	O("creature_body_part_health_vector_offset", offsetof(struct creature, health));
	O("language_name_offset", offsetof(struct language, name));
	O("language_word_vector_offset", offsetof(struct language, words));
	O("race_name_singular_offset", offsetof(struct race, singular));
	O("map_data_type_offset", offsetof(struct block, type));
	O("map_data_designation_offset", offsetof(struct block, designation));
	O("map_data_occupancy_offset", offsetof(struct block, occupancy));
	O("map_data_0a60_offset", offsetof(struct block, unknown_0a60));
	O("map_data_pathfinding_offset", offsetof(struct block, pathfinding));
	O("map_data_1160_offset", offsetof(struct block, unknown_1160));
	O("map_data_1360_offset", offsetof(struct block, unknown_1360));
	O("map_data_temperature1_offset", offsetof(struct block, temperature1));
	O("map_data_temperature2_offset", offsetof(struct block, temperature2));
	O("map_data_1960_offset", offsetof(struct block, unknown_1960));
	O("map_data_1b60_offset", offsetof(struct block, unknown_1b60));
	printf("</memory>\n");
}

static volatile sig_atomic_t dump_requested;

static void on_usr1(int signal)
{
	dump_requested = signal;
}

/* Prints what modules write: health bytes, the magma words and the cursor tile's fields. */
static void print_state(void)
{
	int i, j, x = mouse_x % 16, y = mouse_y % 16;
	for (i = 0; i < 3; i++) {
		printf("creature %d health", i);
		for (j = 0; j < health_parts[i] * 2; j++)
			printf(" %d", health[i][j]);
		printf("\n");
	}
	const volatile uint8_t *forge = enable_magma_forge, *furnaces = enable_magma_furnaces;
	printf("enable_magma_forge %02x%02x\n", forge[0], forge[1]);
	printf("enable_magma_furnaces %02x%02x\n", furnaces[0], furnaces[1]);
	printf("tile type %04x designation %08x occupancy %08x unknown1 %02x pathfinding %08x"
		" unknown2 %04x unknown3 %04x temperature1 %u temperature2 %u unknown4 %04x unknown5 %04x\n",
		block.type[x][y], block.designation[x][y], block.occupancy[x][y], block.unknown_0a60[x][y],
		block.pathfinding[x][y], block.unknown_1160[x][y], block.unknown_1360[x][y],
		block.temperature1[x][y], block.temperature2[x][y], block.unknown_1960[x][y],
		block.unknown_1b60[x][y]);
	printf("end\n");
	fflush(stdout);
}

int main(int argc, char **argv)
{
	lay_out();
	if (argc > 1 && strcmp(argv[1], "--memory") == 0) {
		print_memory();
		return 0;
	}

	signal(SIGUSR1, on_usr1);
	printf("ready\n");
	fflush(stdout);
	for (;;) {
		pause();
		if (dump_requested) {
			dump_requested = 0;
			print_state();
		}
	}
}
