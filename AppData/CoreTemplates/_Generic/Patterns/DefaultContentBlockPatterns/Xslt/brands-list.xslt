<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="brands-list">
		<div class="brands-list">
			<ul>
				<xsl:for-each select="items/item">
					<li><xsl:value-of select="@title"/></li>
				</xsl:for-each>
			</ul>
		</div>
	</xsl:template>
</xsl:stylesheet>
